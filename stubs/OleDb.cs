// Stand-in for System.Data.OleDb, which Mono does not implement: the members that the site calls, over SQLite (Mono.Data.Sqlite).
using System.Data;
using Mono.Data.Sqlite;
namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal SqliteConnection c=new SqliteConnection();
		public OleDbConnection(){}
		public OleDbConnection(string cs){ConnectionString=cs;}
		public string ConnectionString{get{return c.ConnectionString;}set{c.ConnectionString=value;}}
		public void Open(){c.Open();}
		public void Close(){c.Close();}
	}
	public class OleDbCommand
	{
		SqliteCommand c;
		public OleDbCommand(string sql,OleDbConnection conn){c=new SqliteCommand(sql,conn.c);}
		/// <summary>
		/// Parameters is SQLite's collection here, unlike System.Data.OleDb, where it is an
		/// OleDbParameterCollection.
		/// </summary>
		public SqliteParameterCollection Parameters{get{return c.Parameters;}}
		public OleDbDataReader ExecuteReader(){return new OleDbDataReader(c.ExecuteReader());}
		public int ExecuteNonQuery(){return c.ExecuteNonQuery();}
	}
	public class OleDbDataReader
	{
		SqliteDataReader r;
		internal OleDbDataReader(SqliteDataReader r){this.r=r;}
		public bool Read(){return r.Read();}
		public object this[string name]{get{return r[name];}}
		public void Close(){r.Close();}
	}
	public class OleDbDataAdapter
	{
		SqliteDataAdapter a;
		public OleDbDataAdapter(string sql,OleDbConnection conn){a=new SqliteDataAdapter(sql,conn.c);}
		public int Fill(DataSet ds,string table){return a.Fill(ds,table);}
	}
}
