/*
 * Each test builds its own SQLite file from the site's dns.sql schema, plus optional extra SQL,
 * and passes the connection string to the code under test. jalvatro.dnssearch is checked for
 * suffix lookup, and against a throwaway TCP listener for the text sent and the encoded reply. The
 * data page is checked on a DataGrid for update, insert and delete.
 */
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web.UI.WebControls;
using Mono.Data.Sqlite;
using Xunit;

public class tests
{
	/// <summary>
	/// A fresh temp file per call keeps tests from sharing rows. The script path is relative to the
	/// test's working directory.
	/// </summary>
	static string db(string sql="")
	{
		string f=Path.GetTempFileName(),cs="Data Source="+f;
		using(var c=new SqliteConnection(cs)){c.Open();new SqliteCommand(File.ReadAllText("../../../../jalvatro/App_Data/dns.sql")+sql,c).ExecuteNonQuery();}
		return cs;
	}

	[Fact]
	public void dnscs_finds_the_server_of_the_suffix()
	{
		// "A.com.cn" matches the added com.cn row despite its capital. The "a.cn" case expects the
		// seed script to map cn to localhost. An unknown suffix, or a bare name, gives "none".
		string cs=db("insert into dns(bs,server) values('com.cn','two');");
		var d=new jalvatro.dnssearch();
		Assert.Equal("two",d.dnscs("A.com.cn",cs));
		Assert.Equal("localhost",d.dnscs("a.cn",cs));
		Assert.Equal("none",d.dnscs("a.xyz",cs));
		Assert.Equal("none",d.dnscs("xyz",cs));
	}

	[Fact]
	public async Task dns_sends_the_domain_and_returns_the_answer_encoded()
	{
		// Port 0 lets the system pick a free port, which is read back and passed to dns.
		var l=new TcpListener(IPAddress.Loopback,0);l.Start();
		var got=Task.Run(()=>{using(var c=l.AcceptTcpClient()){var s=c.GetStream();var b=new byte[64];int n=s.Read(b,0,64);var a=Encoding.UTF8.GetBytes("x<y\r\nz\r\n");s.Write(a,0,a.Length);return Encoding.ASCII.GetString(b,0,n);}});
		string r=new jalvatro.dnssearch().dns("localhost","a.com",((IPEndPoint)l.LocalEndpoint).Port).ToString();
		Assert.Equal("a.com\r\n",await got);
		Assert.StartsWith("版权",r);
		// The reply "x<y\r\nz\r\n" becomes "x&lt;y\r\n<br>z\r\n<br>": markup is escaped and <br>
		// follows each line.
		Assert.EndsWith("a.com的DNS信息如下:<br>x&lt;y\r\n<br>z\r\n<br>",r);
	}

	[Fact]
	public void update_writes_the_row_and_leaves_edit_mode()
	{
		var p=new data{datalist=new DataGrid{EditItemIndex=1}};p.conndata(db(),0);
		// Cell 0 holds the id "2"; text boxes in cells 1–3 give bs, server and bz for view row 1.
		var item=new DataGridItem(1,1,ListItemType.EditItem);item.Cells.Add(new TableCell{Text="2"});
		foreach(string v in new[]{"biz","whois.biz","Neustar"}){var c=new TableCell();c.Controls.Add(new TextBox{Text=v});item.Cells.Add(c);}
		p.updatedata(null,new DataGridCommandEventArgs(item,null,new CommandEventArgs("update",null)));
		DataRowView r=((DataView)p.datalist.DataSource)[1];
		Assert.Equal("biz whois.biz Neustar",r["bs"]+" "+r["server"]+" "+r["bz"]);
		Assert.Equal(-1,p.datalist.EditItemIndex);
	}

	[Fact]
	public void insert_adds_a_row_and_opens_it_for_editing()
	{
		var p=new data{datalist=new DataGrid()};p.conndata(db(),0);
		p.insertdata(null,null);
		// The seed script has three rows, so the new row is the fourth, and editing opens index 3.
		Assert.Equal(4,p.datalist.Items.Count);
		Assert.Equal(3,p.datalist.EditItemIndex);
	}

	[Fact]
	public void delete_removes_the_row_only_for_the_delete_command()
	{
		// BindData runs first so that Items holds the three seeded rows before any command.
		var p=new data{datalist=new DataGrid()};p.conndata(db(),0);p.BindData();
		var item=new DataGridItem(0,0,ListItemType.Item);item.Cells.Add(new TableCell{Text="1"});
		p.deldata(null,new DataGridCommandEventArgs(item,null,new CommandEventArgs("edit",null)));
		Assert.Equal(3,p.datalist.Items.Count);
		p.deldata(null,new DataGridCommandEventArgs(item,null,new CommandEventArgs("delete",null)));
		Assert.Equal("2",((DataView)p.datalist.DataSource)[0]["id"].ToString());
		Assert.Equal(2,p.datalist.Items.Count);
	}
}
