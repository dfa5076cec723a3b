using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Alvorio.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace Suite.Tests.AlvorioData
{
    public class AlvorioDataTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "alvorio-data-" + Guid.NewGuid().ToString("N") + ".db");

        private string ConnectionString => "Data Source=" + file;

        public AlvorioDataTests()
        {
            DB db = new DB(ConnectionString, ProviderType.Sqlite);
            db.ExecuteNonQuery("create table Goods (ID varchar(36) primary key, Name varchar(50), Qty integer)");
            db.ExecuteNonQuery("insert into Goods (ID, Name, Qty) values ('g1', 'cement', 12)");
            db.CloseConn();
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        private CommonDataRow Row(string key)
        {
            Database database = DatabaseFactory.CreateDatabase(ConnectionString, "System.Data.SQLite");
            DbConnection connection = database.CreateConnection();
            CommonDataRow row = new CommonDataRow("Goods", new DataField("ID", typeof(string), (object)key), "", "", ProviderType.Sqlite, database, connection);
            row.ConnectionString = ConnectionString;
            return row;
        }

        public class Goods
        {
            public string ID { get; set; }
            public string Name { get; set; }
            public int Qty { get; set; }
        }

        [Fact]
        public void DbRunsStatementsAndQueries()
        {
            DB db = new DB(ConnectionString, ProviderType.Sqlite);
            db.ExecuteNonQuery("insert into Goods (ID, Name, Qty) values ('g2', 'sand', 5)");
            DataView view = db.ExecuteDataView("select Name from Goods order by Qty");
            Assert.Equal(new[] { "sand", "cement" }, new[] { view[0]["Name"], view[1]["Name"] });
            Assert.Equal(17, db.ExecuteToInt("select sum(Qty) from Goods"));
            // SQL Server's date-to-text convert, written for SQLite on the column it names.
            db.ExecuteNonQuery("alter table Goods add Made varchar(20)");
            db.ExecuteNonQuery("update Goods set Made = '2024-05-06 10:11:12'");
            Assert.Equal("2024-05", db.ExecuteToString("select convert(varchar(7), g.Made, 120) from Goods g where g.ID = 'g2'"));
            db.CloseConn();
        }

        [Fact]
        public void DbFailingStatementThrows()
        {
            DB db = new DB(ConnectionString, ProviderType.Sqlite);
            Assert.ThrowsAny<DbException>(() => db.ExecuteNonQuery("insert into Missing values (1)"));
            Assert.ThrowsAny<DbException>(() => db.ExecuteDataView("select Nothing from Goods"));
            db.CloseConn();
        }

        [Fact]
        public void RowInsertsAndSelectsBack()
        {
            Assert.False(Row(null).R_HasFilled);
            CommonDataRow row = Row("g3");
            Assert.False(row.R_HasFilled);
            row["Name"] = "steel";
            row["Qty"] = 7;
            Assert.True(row.Insert());
            DataView view = row.Select("Name, Qty", "ID='g3'");
            Assert.Equal("steel", view[0]["Name"]);
            Assert.Equal(7L, view[0]["Qty"]);
        }

        [Fact]
        public void RowLoadsExistingAndMapsToEntity()
        {
            CommonDataRow row = Row("g1");
            Assert.True(row.R_HasFilled);
            Assert.Equal("cement", row["Name"]);
            Goods goods = EntityHelper.ConvertAllFields_2_Entity<Goods>(row.R_AllFields);
            Assert.Equal("g1", goods.ID);
            Assert.Equal(12, goods.Qty);
        }

        [Fact]
        public void RowInsertOfExistingKeyFailsAndKeepsTheRow()
        {
            CommonDataRow row = Row("g1");
            row["Name"] = "again";
            Assert.ThrowsAny<Exception>(() => row.Insert());
            Assert.Equal("cement", Row("g1")["Name"]);
        }

        [Fact]
        public void RowWithoutProviderNameCannotUpdate()
        {
            // The provider name comes from the hidden strings, which the stand-in leaves empty.
            CommonDataRow row = Row("g1");
            row["Name"] = "changed";
            Assert.Throws<ArgumentException>(() => row.Update());
        }
    }
}
