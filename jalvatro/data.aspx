<%@ Page Language="C#" Inherits="data" %>
<script runat="server">
void Page_Load(object sender,EventArgs e){conndata(System.Configuration.ConfigurationManager.AppSettings["conn"],0);if(!IsPostBack)BindData();}
void Page_Unload(object sender,EventArgs e){conndata("",1);}
</script>
<html><body><form runat="server">
<asp:DataGrid id="datalist" runat="server" AutoGenerateColumns="false" OnEditCommand="editdata" OnUpdateCommand="updatedata" OnCancelCommand="canceldata" OnItemCommand="deldata">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="id" ReadOnly="true"/>
<asp:TemplateColumn HeaderText="bs"><ItemTemplate><%#Eval("bs")%></ItemTemplate><EditItemTemplate><asp:TextBox runat="server" Text='<%#Eval("bs")%>'/></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="server"><ItemTemplate><%#Eval("server")%></ItemTemplate><EditItemTemplate><asp:TextBox runat="server" Text='<%#Eval("server")%>'/></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="bz"><ItemTemplate><%#Eval("bz")%></ItemTemplate><EditItemTemplate><asp:TextBox runat="server" Text='<%#Eval("bz")%>'/></EditItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"/>
<asp:ButtonColumn CommandName="delete" Text="删除"/>
</Columns>
</asp:DataGrid>
<asp:Button runat="server" Text="添加" OnClick="insertdata"/>
</form></body></html>
