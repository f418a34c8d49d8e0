namespace CodeGenAPI451
{
    public class Dbase
    {
        public Dbase(string connectionString, string path) { }
        public System.Data.DataSet GetDataSet(string sql, bool isText) { return null; }
    }
}
