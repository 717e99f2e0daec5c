/*
 * Two in-memory tables, one pairing each phrase with a web address and one with a program path,
 * both keyed on the phrase, with typed row accessors. The two adapters read and write those tables
 * in the file next to the executable. Their command builders derive the INSERT, UPDATE and DELETE
 * commands from the SELECT, so its column names must match the tables'.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

namespace Jasper
{
    /// <summary>
    /// The typed data set of controlData.sdf: the phrases saved with a web address or a program path.
    /// </summary>
    public class controlDataDataSet : DataSet
    {
        internal static string connectionString = "Data Source=" + Path.Combine(Application.StartupPath, "controlData.sdf");

        public class webpagesDataTable : DataTable
        {
            public webpagesDataTable() : base("webpages")
            {
                // Columns.Add returns the new column, so command becomes the primary key. Adding a
                // second row with a phrase already in the table raises a ConstraintException, and
                // Find looks rows up by phrase.
                PrimaryKey = new DataColumn[] { Columns.Add("command", typeof(string)) };
                Columns.Add("webpage", typeof(string));
            }

            public int Count
            {
                // Rows.Count also counts rows marked deleted until AcceptChanges is called.
                get { return Rows.Count; }
            }

            public webpagesRow NewwebpagesRow()
            {
                // NewRow goes through NewRowFromBuilder, which is why the cast holds. The row
                // joins the table only once it is added to Rows.
                return (webpagesRow)NewRow();
            }

            public webpagesRow FindBycommand(string command)
            {
                // Gives null when no row has the phrase.
                return (webpagesRow)Rows.Find(command);
            }

            protected override Type GetRowType()
            {
                return typeof(webpagesRow);
            }

            /// <summary>
            /// Without these two overrides, NewRow and Fill would make plain DataRow objects and
            /// the typed casts would fail.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new webpagesRow(builder);
            }
        }

        public class webpagesRow : DataRow
        {
            internal webpagesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string command
            {
                get { return (string)this["command"]; }
                set { this["command"] = value; }
            }

            public string webpage
            {
                // The getter casts, so reading a DBNull address throws an InvalidCastException.
                get { return (string)this["webpage"]; }
                set { this["webpage"] = value; }
            }
        }

        public class programsDataTable : DataTable
        {
            public programsDataTable() : base("programs")
            {
                PrimaryKey = new DataColumn[] { Columns.Add("command", typeof(string)) };
                Columns.Add("program", typeof(string));
            }

            public int Count
            {
                get { return Rows.Count; }
            }

            public programsRow NewprogramsRow()
            {
                return (programsRow)NewRow();
            }

            public programsRow FindBycommand(string command)
            {
                return (programsRow)Rows.Find(command);
            }

            protected override Type GetRowType()
            {
                return typeof(programsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new programsRow(builder);
            }
        }

        public class programsRow : DataRow
        {
            internal programsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string command
            {
                get { return (string)this["command"]; }
                set { this["command"] = value; }
            }

            public string program
            {
                get { return (string)this["program"]; }
                set { this["program"] = value; }
            }
        }
    }
}

namespace Jasper.controlDataDataSetTableAdapters
{
    public class webpagesTableAdapter : SqlCeDataAdapter
    {
        public webpagesTableAdapter() : base("SELECT command, webpage FROM webpages", controlDataDataSet.connectionString)
        {
            // The builder is not kept: it attaches itself to the adapter and supplies its update
            // commands, which need the SELECT to return the database table's key.
            new SqlCeCommandBuilder(this);
        }
    }

    public class programsTableAdapter : SqlCeDataAdapter
    {
        public programsTableAdapter() : base("SELECT command, program FROM programs", controlDataDataSet.connectionString)
        {
            new SqlCeCommandBuilder(this);
        }
    }
}
