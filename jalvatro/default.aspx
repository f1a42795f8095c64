<%@ Page Language="C#" %>
<script runat="server">
void search(object sender,EventArgs e)
{
	var d=new jalvatro.dnssearch();
	string server=d.dnscs(domain.Text,System.Configuration.ConfigurationManager.AppSettings["conn"]);
	answer.Text=server=="none"?"没有找到该后缀的WHOIS服务器":d.dns(server,domain.Text,43).ToString();
}
</script>
<html><body><form runat="server">
<asp:TextBox id="domain" runat="server"/><asp:Button runat="server" Text="查询" OnClick="search"/>
<p><asp:Literal id="answer" runat="server"/></p>
</form></body></html>
