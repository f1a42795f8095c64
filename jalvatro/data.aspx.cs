/*
 * Lists, edits, adds and deletes rows of the dns table in a DataGrid over one shared OleDb
 * connection. conndata must open that connection before any handler runs, and each handler ends by
 * calling BindData to reload every row.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class data : System.Web.UI.Page
{
	public System.Data.OleDb.OleDbConnection conn;
	public   System.Web.UI.WebControls.DataGrid datalist; 
	/// <summary>
	/// A cs1 of 0 opens a connection from the string cs; any other value closes the current one.
	/// </summary>
	public void conndata(string cs,int cs1)
	{
              if(cs1==0)
		{
			conn = new System.Data.OleDb.OleDbConnection(cs); conn.Open();
		}
		else conn.Close();
        }
	public void BindData()
	{
              string sql="Select * from dns";
		OleDbDataAdapter myda=new OleDbDataAdapter(sql,conn);
		DataSet ds = new DataSet();myda.Fill(ds,"dns");
		datalist.DataSource=ds.Tables["dns"].DefaultView;
		datalist.DataBind();
	}
	public void editdata(Object sender,DataGridCommandEventArgs e)
	{datalist.EditItemIndex=e.Item.ItemIndex;BindData();}
	public void updatedata(Object sender,DataGridCommandEventArgs e)
	    {
	     // In edit mode, cells 1 to 3 hold TextBoxes, while cell 0 holds the id as plain text.
	     string [] values=new string[] { ((TextBox)e.Item.Cells[1].Controls[0]).Text,((TextBox)e.Item.Cells[2].Controls[0]).Text,((TextBox)e.Item.Cells[3].Controls[0]).Text };
           int id=int.Parse(e.Item.Cells[0].Text);
           string sql = "update dns set bs=?,server=?,bz=? where id="+id;
	     // OleDb binds ? placeholders by position, so the three parameters must be added in this
	     // order.
	     OleDbCommand myc;myc=new OleDbCommand(sql,conn);myc.Parameters.AddWithValue("bs",values[0]);myc.Parameters.AddWithValue("server",values[1]);myc.Parameters.AddWithValue("bz",values[2]);myc.ExecuteNonQuery();		
            datalist.EditItemIndex=-1;BindData();
            }
	public void canceldata(Object sender,DataGridCommandEventArgs e)
	     {datalist.EditItemIndex=-1;BindData();}
	public void deldata(Object sender,DataGridCommandEventArgs e)
	      {
	        // The comparison is case-sensitive, and other commands do nothing.
	        if(e.CommandName=="delete")
	           {int id=int.Parse(e.Item.Cells[0].Text);
	           string sql="delete from dns where id="+id;
	            OleDbCommand myc;myc=new OleDbCommand(sql,conn);myc.ExecuteNonQuery();	
		      BindData();		 
	           }
	       }
	public void insertdata(Object sender,EventArgs e)
	     {
	      string sql="Insert into dns(bs,server,bz) values('','','')";
	      OleDbCommand myc;myc=new OleDbCommand(sql,conn);myc.ExecuteNonQuery();
		// The no-op update returns the table's row count, so with 5 rows the edit index becomes 4,
		// the grid's last row, where the new blank row is expected to appear.
		sql="update dns set bs=bs where true";myc=new OleDbCommand(sql,conn);datalist.EditItemIndex=myc.ExecuteNonQuery()-1;
		BindData();
		}
}
