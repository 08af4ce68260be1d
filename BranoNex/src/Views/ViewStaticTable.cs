using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using BranoNex.ProjectItems;
using LvLogger;

using Devart.Data.MySql;

namespace BranoNex.Views
{
    /// <summary>
    /// Shows the rows of a static table in a read-only grid.
    /// </summary>
    public class ViewStaticTable : System.Windows.Forms.Form
    {
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.ComponentModel.IContainer components = null;

        private StaticTable statTable;
        public StaticTable StatTable { get { return statTable; } set { statTable = value; } }

        /// <summary>
        /// The table must be set before GetData runs, because the query reads its connection
        /// string, table name and ID range.
        /// </summary>
        public ViewStaticTable(StaticTable pStTab)
        {
            StatTable = pStTab;

            // Required for Windows Form Designer support
            InitializeComponent();
            GetData();
            // The title shows when the rows were loaded, not when they were stored.
            this.Text = "Table from " + DateTime.Now;
        }

        private void GetData()
        {
            // The outer handler catches failures that escape the inner handlers, such as one
            // thrown while showing or logging an error.
            try
            {
                MySqlConnection conn = null;
                MySqlDataReader MySQLReader = null;

                try
                {
                    conn = new MySqlConnection(StatTable.Project.ConnectionString);
                    conn.Open();
                    // *** Now execute SELECT statement *** 
                    String SQLstring = string.Format("SELECT * FROM {0} WHERE ID >= @startId AND ID < @endId", 
                        StatTable.DataTableName);

                    MySqlCommand MySQLcommand = new MySqlCommand(SQLstring, conn);
                    object startId = StatTable.DataStartId;
                    // DataEndId is inclusive, so one is added to use it as the exclusive upper
                    // bound of "ID < @endId"; e.g. start 100 and end 199 select IDs 100 through
                    // 199. An open dataset (end -1) runs up to the last row of the table.
                    object endId = (StatTable.DataEndId == -1 ? SolsaFen.Database.DbData.GetMaxIndex(StatTable.Project.ConnectionString, StatTable.DataTableName) : StatTable.DataEndId) + 1;
                    // A null bound is sent as DBNull, and a comparison with NULL matches no rows,
                    // so the grid is then empty.
                    MySQLcommand.Parameters.AddWithValue("startId", startId ?? DBNull.Value);
                    MySQLcommand.Parameters.AddWithValue("endId", endId ?? DBNull.Value);
                    MySQLReader = MySQLcommand.ExecuteReader();
                    DataTable datable = new DataTable();
                    datable.Load(MySQLReader);
                    dataGridView1.DataSource = datable;
                }

                #region catch errors
                catch (MySqlException ex)
                {
                    MessageBox.Show(ex.ToString());
                    Logger.View.LogError(string.Format("MySQL Error: {0}", ex.ToString()));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    Logger.View.LogError(string.Format("Error: {0}", ex.ToString()));
                }
                #endregion
                finally
                {
                    // Runs on success and failure alike; the reader is closed before its
                    // connection, and either may still be null if opening or executing failed.
                    MySQLReader?.Close();
                    conn?.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                Logger.View.LogError(string.Format("Error: {0}", ex.ToString()));
            }
        }


        public void DoFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.MdiFormClosing)
            {
                /*
                 * cancel this closing because this will destroy all childforms
                 */
                e.Cancel = true;
            }
            else
            {
                Logger.View.LogWarning($"Closing Table Form {StatTable.ViewGuid}");
                // A table marked for deletion is not saved on close.
                if (!StatTable.ViewDelete)
                {
                    StatTable.Save(StatTable.ViewCodeClose);
                }
                /* Manual cleanup needed here to reset references.
                 * Manchmal gibt es mehrere verwaiste ProjektKnoten, welche exceptions werfen wenn man auf sie zugreift
                 * das passiert wohl, wenn man wärend der "FormAnimation" auf das Close klickt
                 * ich versuche das hier abzufangen
                 */
                StatTable.CleanUpView();

                StatTable.ViewForm = null; // loose the reference

                // After this the form no longer refers to its table entry, so nothing run after
                // closing may use StatTable.
                StatTable = null; // loose the reference
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(402, 241);
            this.dataGridView1.TabIndex = 0;
            // 
            // ViewStaticTable
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(402, 241);
            this.Controls.Add(this.dataGridView1);
            this.Name = "ViewStaticTable";
            this.Text = "ViewStaticTable";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
