/*
 * Finds the server responsible for a domain's suffix and then queries that server over TCP,
 * building an HTML-formatted reply. dnscs reads a comma-separated label list from the first system
 * row, derives the suffix, and matches it exactly against comma-separated bs values in the dns
 * table. dns sends one query line and collects every reply line.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Data.OleDb;
namespace jalvatro
{

	public class dnssearch
	{
		/// <summary>
		/// Returns the server of the last matching dns row, or "none". The LIKE only narrows
		/// candidates, so "cn" also pulls a row like "com.cn", which the exact split comparison
		/// then rejects.
		/// </summary>
		public string dnscs(string domain,string cs)
		{
			OleDbConnection conn=new OleDbConnection();
			conn.ConnectionString=cs;
			conn.Open();
			try
			{
				string server="";
				string[] t1;
				string sql,b;
				bool isnotfound;
				OleDbCommand d;
				OleDbDataReader dr;
				string[] syss;
				char[] a={'.'};
				t1=domain.ToLower().Split(a);

				int i,j;
				b="";
				isnotfound=true;
				sql="select * from system";
				d=new OleDbCommand(sql,conn);
				dr=d.ExecuteReader();
				dr.Read();
				string xt=dr["system"].ToString();
				a[0]=',';
				syss=xt.Split(a);
				dr.Close();
				for(i=0;i<syss.Length;i++)
				{
					// If the label before the last is listed, the suffix takes two labels; "a.com.cn"
					// gives "com.cn", otherwise "cn".
					if(t1.Length>1&&syss[i]==t1[(t1.Length-2)])
					{
						b=t1[(t1.Length-2)]+"."+t1[(t1.Length-1)];
						break;
					}
					else
						{b=t1[(t1.Length-1)];}
				}
				sql="Select * from dns where bs like ?";
				d=new OleDbCommand(sql,conn);
				d.Parameters.AddWithValue("@bs","%"+b+"%");
				dr=d.ExecuteReader();
				while(dr.Read())
				{
					string bs=dr["bs"].ToString();
					a[0]=',';
					t1=bs.Split(a);
					for(j=0;j<t1.Length;j++)
						if(t1[j]==b)
					{
						server=dr["server"].ToString();
						isnotfound=false;
					}
				}
				dr.Close();
				if(isnotfound)
					return "none";
				else
					return server;
			}
			finally
			{
				conn.Close();
			}
		}

		public StringBuilder dns(string server,string quest,int port)
		{
			StringBuilder answer=new StringBuilder();
			answer.Append("版权:示例工作室 Email:contact@studio.example QQ:10000000<br>"+WebUtility.HtmlEncode(quest)+"的DNS信息如下:<br>");
			TcpClient tc=new TcpClient();
			try
			{
				tc.Connect(server,port);
				// The query goes out as ASCII ending in CRLF. The reply is read as UTF-8 until the
				// server closes the stream.
				byte[] b=System.Text.Encoding.ASCII.GetBytes(quest+"\r\n");
				Stream s=tc.GetStream();
				s.Write(b,0,b.Length);
				StreamReader sr=new StreamReader(tc.GetStream(),Encoding.UTF8);
				string line;
				while((line=sr.ReadLine())!=null)
					answer.Append(WebUtility.HtmlEncode(line)+"\r\n<br>");
				sr.Close();
			}
			finally
			{
				tc.Close();
			}
			return answer;
		}
	}
}
