/*
 * A Windows form that, when first loaded, grants read access to the Access system table and then
 * reads the list of user tables from weighments.mdb in the program's base directory. Both steps go
 * through two helpers that each open and close their own connection for a single statement. The
 * table list is kept in a form field.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Windows.Forms;
using System.Data.OleDb;


namespace WeighBill
{
    public class TestForm : Form
    {

       #region "Global variables declaration"

        private int tx;
        DataSet d1;
        DataTable RecMaterial, RecVehicle, RecWeighMaster, RecFindWeighMaster, RecselWeighMaster, RecReminder, RecSetting, RecFsetting, RecRemoveRecords;
        DataTable RecLastSerialNo, RecOldWt, RecCustomerMaster, RecWeighBilling;
        private String srno;
        Double ReceivedWeight;
        int reccnt;
        private String NewSrNo;
        private string BaseSerialNo;
        private string  GrossTime, TareTime;
        private int WeighType, Canch, cc, cc1, cnt, findch, OWCheck, WRCheck;
        private int CommPort1;
        private string Digitizer1;
        private string Settings1;

        private int InputLen1;
        private int SThreshold1, RThreshold1;
        private long LoopCount1;
        private int SPosition1, NoOfCharacters1;
        private long CustomerCode;
        private int cnt1;

        private string Rec;

        #endregion

        private System.ComponentModel.IContainer components = null;

		public TestForm()
		{
			InitializeComponent();
		}


        /// <summary>
        /// Opens a fresh Jet connection to weighments.mdb in the program's base directory, runs the
        /// statement and disposes the connection. Any database error passes up to the caller.
        /// </summary>
        private void ExecuteFromDB(string sql)
        {
            Console.WriteLine(AppContext.BaseDirectory);
            using (OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + AppContext.BaseDirectory + "\\weighments.mdb"))
            {
                connection.Open();
                OleDbCommand cmd = new OleDbCommand(sql, connection);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Fill copies the rows into the returned DataTable, so the table stays readable after the
        /// using block closes the connection.
        /// </summary>
        private DataTable SelectRecordsFromDB(string sql)
        {
            Console.WriteLine(AppContext.BaseDirectory);
            using (OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + AppContext.BaseDirectory + "\\weighments.mdb"))
            {
                connection.Open();
                OleDbCommand cmd = new OleDbCommand(sql, connection);
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter(cmd);
                DataTable dt = new DataTable();
                dataAdapter.Fill(dt);
                return dt;
            }
        }








        private void TestForm_Load(System.Object sender, System.EventArgs e)
        {
            // Must run before the select below, because reading MSysObjects is refused without
            // read permission on it.
            ExecuteFromDB("GRANT SELECT ON MSysObjects TO Admin;");
            // Type=1 with Flags=0 keeps local user tables and drops system and hidden ones. The
            // result lands in RecselWeighMaster, so that field holds the table list after load.
            RecselWeighMaster = SelectRecordsFromDB("SELECT * FROM MSysObjects  WHERE Type=1 AND Flags=0");
        }





        #region "Dispose"
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{

			// Managed components are released only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion
	

		#region "Windows Form Designer generated code"
		
		/// <summary>
		/// Hooks TestForm_Load to the Load event, so the database work runs once, when the
		/// maximized form is first shown.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// TestForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1546, 978);
			this.Name = "TestForm";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.TestForm_Load);
			this.ResumeLayout(false);
		}
#endregion
    }
}
