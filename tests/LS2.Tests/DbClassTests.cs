/*
 * Checks DbClass against a small Items table that is rebuilt before every test. Each test
 * therefore starts from rows 1 'A' and 2 'B', whatever the test before it changed.
 */
using System;
using System.Data;
using LS2.Class;
using Xunit;

namespace LS2.Tests
{
    public class DbClassTests
    {
        private DbClass db;

        public DbClassTests()
        {
            TestEnv.Init();
            db = new DbClass();
            db.PostRows("drop table if exists Items");
            db.PostRows("create table Items(id integer, name text, flag boolean)");
            db.PostRows("insert into Items values(1, 'A', 1), (2, 'B', 0)");
        }

        [Fact]
        public void ReadRowsAndGetStrReadTheQuery()
        {
            DataSet ds = db.ReadRows(new DataSet(), "select * from Items order by id");
            Assert.Equal(2, ds.Tables[0].Rows.Count);
            DataTable dt = db.ReadRows(new DataTable(), "select name from Items where id = 2");
            Assert.Equal("B", dt.Rows[0][0]);
            // The string-only ReadRows gives the row count, and GetStr gives "" when no row
            // matches.
            Assert.Equal(2, db.ReadRows("select * from Items"));
            Assert.Equal("A", db.GetStr("select name from Items where id = 1"));
            Assert.Equal("", db.GetStr("select name from Items where id = 9"));
        }

        [Fact]
        public void WritesGiveOneOnAChangeAndMinusOneOtherwise()
        {
            Assert.Equal(1, db.PostRows("update Items set name = 'C' where id = 1"));
            // PostRows gives -1 both when no row changes and when the table is missing, while
            // DeleteRows throws for the missing table.
            Assert.Equal(-1, db.PostRows("update Items set name = 'C' where id = 9"));
            Assert.Equal(-1, db.PostRows("update NoSuchTable set x = 1"));
            Assert.Equal(1, db.DeleteRows("delete from Items where id = 2"));
            Assert.Equal(-1, db.DeleteRows("delete from Items where id = 2"));
            Assert.ThrowsAny<Exception>(() => db.DeleteRows("delete from NoSuchTable"));
            Assert.Equal(1, db.PostRow("insert into Items values(3, 'D', 0)"));
            Assert.Equal("D", db.GetStr("select name from Items where id = 3"));
        }

        [Fact]
        public void PostRowNeedsTheConnectionOfTheConstructor()
        {
            string saved = DbClass.connectionString;
            // A blank connection string leaves the instance without a data layer. The string is
            // restored before the asserts, so a failing assert can't leave it blank for other
            // tests.
            DbClass.connectionString = " ";
            DbClass none = new DbClass();
            DbClass.connectionString = saved;
            Assert.Null(none.DataLayer1);
            Assert.Throws<NullReferenceException>(() => none.PostRow("insert into Items values(4, 'E', 0)"));
        }
    }
}
