// Stand-in for the registries' WHOIS servers: on 127.0.0.1 port 43, answers a query with its record from the file named first.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
class whois
{
	static void Main(string[] args)
	{
		string[] records=File.ReadAllText(args[0]).Replace("\r","").Split(new[]{"\n\n"},StringSplitOptions.RemoveEmptyEntries);
		TcpListener l=new TcpListener(IPAddress.Loopback,43);l.Start();
		while(true)
			using(TcpClient c=l.AcceptTcpClient())
			{
				Stream s=c.GetStream();
				string q=(new StreamReader(s).ReadLine()??"").Trim().ToLower();
				string r=records.FirstOrDefault(x=>x.Split('\n')[0].ToLower().EndsWith(" "+q))??"No match for \""+q+"\".";
				StreamWriter w=new StreamWriter(s);w.Write(r.Replace("\n","\r\n")+"\r\n");w.Flush();
			}
	}
}
