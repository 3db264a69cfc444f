/*
 * Tests the SqlHelper extensions on SqlCommand and DbLogon's transactions, using rows in AdSource.
 * The extensions covered are insert with identity, update with an expected row count, scalar with
 * a default, and IN lists. Insert adds a row and returns its identity, and SourceOf reads that row
 * back or gives null once it is gone. Save, Insert and SourceOf each open their own command, so
 * the transaction tests show that they run inside the transaction begun on another command.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Xunit;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Tests.Database
{
    /// <summary>The Execute family of SqlHelper and DbLogon's ambient transaction, on AdSource rows.</summary>
    [Collection("Database")]
    public class ExecuteTests
    {
        private static int Insert(string source)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "INSERT [dbo].[AdSource] ([Source]) VALUES (@Source)";
                cmd.AddWithValue("@Source", source);
                // If the insert reports an error, the test fails here instead of returning an
                // identity.
                SqlResponse response = cmd.ExecuteInsertWithIdentityWithErrorReporting();
                Assert.False(response.IsError);
                return response.Identity;
            }
        }

        private static string SourceOf(int seqNum)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT [Source] FROM [dbo].[AdSource] WHERE [SeqNum]=@SeqNum";
                cmd.AddWithValue("@SeqNum", seqNum);
                // The default is null, so a missing row reads as null. The rollback tests assert
                // on exactly that.
                return cmd.ExecuteScalar<string>(null);
            }
        }

        [Fact]
        public void AnInsertReportsTheIdentityOfItsRow()
        {
            int first = Insert("IDENTITY 1");
            int second = Insert("IDENTITY 2");
            Assert.True(second > first);
            Assert.Equal("IDENTITY 2", SourceOf(second));
        }

        [Fact]
        public void AnUpdateTouchingOtherThanTheExpectedRowsIsAnErrorWithoutException()
        {
            int seqNum = Insert("EXPECTED");
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "UPDATE [dbo].[AdSource] SET [Source]=@Source WHERE [SeqNum]=@SeqNum";
                cmd.AddWithValue("@Source", "CHANGED");
                cmd.AddWithValue("@SeqNum", seqNum);
                Assert.False(cmd.ExecuteUpdateWithErrorReporting(1).IsError);

                // Negating the key makes the update match no row, so it touches 0 rows against the
                // expected 1. That is reported as an error, but no exception is thrown.
                cmd.Parameters["@SeqNum"].Value = -seqNum;
                SqlResponse missed = cmd.ExecuteUpdateWithErrorReporting(1);
                Assert.True(missed.IsError);
                Assert.Equal(0, missed.RowCount);
                Assert.Null(missed.Exception);
            }
        }

        [Fact]
        public void AFailingStatementIsReportedWithItsSqlException()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "UPDATE [dbo].[NoSuchTable] SET [X]=1";
                // Both helpers catch the SqlException from the missing table and return it in the
                // response instead of throwing it.
                SqlResponse response = cmd.ExecuteUpdateWithErrorReporting();
                Assert.True(response.IsError);
                Assert.IsType<SqlException>(response.Exception);

                cmd.CommandText = "INSERT [dbo].[NoSuchTable] ([X]) VALUES (1)";
                response = cmd.ExecuteInsertWithIdentityWithErrorReporting();
                Assert.True(response.IsError);
                Assert.IsType<SqlException>(response.Exception);
            }
        }

        [Fact]
        public void ScalarsFallBackToTheDefaultOnNullNoRowOrFailure()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // COUNT(*) returns a row even when nothing matches, so its 0 comes back. A NULL
                // value, no row and a failing query each give the default instead.
                cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[AdSource] WHERE [SeqNum]=0";
                Assert.Equal(0, cmd.ExecuteScalar<int>(-1));
                cmd.CommandText = "SELECT NULL";
                Assert.Equal(-1, cmd.ExecuteScalar<int>(-1));
                cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[AdSource] WHERE [SeqNum]=0";
                Assert.Equal(-1, cmd.ExecuteScalar<int>(-1));
                cmd.CommandText = "SELECT [X] FROM [dbo].[NoSuchTable]";
                Assert.Equal("none", cmd.ExecuteScalar<string>("none"));
            }
        }

        [Fact]
        public void InListsSelectExactlyTheRowsListed()
        {
            int a = Insert("IN A"), b = Insert("IN B"), c = Insert("IN C");
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[AdSource] WHERE [Source] LIKE 'IN _'";
                // The IN clause limits the LIKE query to a and c. Adding a further true on the
                // second call turns it into an exclusion, leaving only b. The results are sorted
                // because the query has no ORDER BY.
                cmd.AddSqlInClause("SeqNums", "[SeqNum]", new List<int> { a, c }, true);
                Assert.Equal(new List<int> { a, c }, Sorted(cmd.ExecuteList(0)));

                // Parameters are cleared so that the list parameters of the previous call don't
                // stay on the command.
                cmd.Parameters.Clear();
                cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[AdSource] WHERE [Source] LIKE 'IN _'";
                cmd.AddSqlInClause("SeqNums", "[SeqNum]", new List<int> { a, c }, true, true);
                Assert.Equal(new List<int> { b }, cmd.ExecuteList(0));

                cmd.Parameters.Clear();
                cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[AdSource] WHERE [SeqNum] IN @SeqNums OR [SeqNum] IN @SeqNumsToo";
                // Each placeholder gets its own list, so both apply in the same statement and b
                // and c come back.
                cmd.InlineAddCommaDelimitedList("@SeqNums", new List<int> { b });
                cmd.InlineAddCommaDelimitedList("@SeqNumsToo", new List<int> { c });
                Assert.Equal(new List<int> { b, c }, Sorted(cmd.ExecuteList(0)));
            }
        }

        private static List<int> Sorted(List<int> list)
        {
            // Sorts in place and returns the same list, so an unordered result can be compared by
            // content.
            list.Sort();
            return list;
        }

        [Fact]
        public void AModelSavedInARolledBackTransactionIsGone()
        {
            AdSource source = new AdSource { Source = "ROLLED BACK" };
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // The transaction is begun on cmd, yet Save and SourceOf still run inside it. The
                // row is visible before RollBack and gone after it.
                DbLogon.BeginTransation(cmd);
                Assert.False(source.Save().IsError);
                Assert.Equal("ROLLED BACK", SourceOf(source.SeqNum));
                DbLogon.RollBack(cmd);
            }
            Assert.Null(SourceOf(source.SeqNum));
        }

        [Fact]
        public void NestedTransactionsCommitOnlyWithTheOutermost()
        {
            int kept, dropped;
            using (SqlCommand outer = DbLogon.SqlCommand)
            {
                DbLogon.BeginTransation(outer);
                using (SqlCommand inner = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(inner);
                    // Committing the inner command doesn't keep the insert, because rolling back
                    // the outer one drops it. Only a commit on the outer command keeps the inner
                    // row, as the second block shows.
                    dropped = Insert("INNER ROLLED BACK");
                    DbLogon.Commit(inner);
                }
                DbLogon.RollBack(outer);
            }
            Assert.Null(SourceOf(dropped));

            using (SqlCommand outer = DbLogon.SqlCommand)
            {
                DbLogon.BeginTransation(outer);
                using (SqlCommand inner = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(inner);
                    kept = Insert("INNER COMMITTED");
                    DbLogon.Commit(inner);
                }
                DbLogon.Commit(outer);
            }
            Assert.Equal("INNER COMMITTED", SourceOf(kept));
        }
    }
}
