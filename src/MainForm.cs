using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cyrillic.Convert;
using Devart.Data.SQLite;
using Newtonsoft.Json;

namespace ixvinix
{
	public partial class MainForm : KryptonForm
	{
		
		/// <summary>
		/// The constants below are Win32 window style and SetWindowPos flags used to restyle the
		/// MDI client area.
		/// </summary>
		const int GWL_EXSTYLE = -20;
		const int WS_EX_CLIENTEDGE = 512;
		const uint SWP_NOSIZE = 0x0001;		// Retains the current size (ignores the cx and cy parameters).
        const uint SWP_NOMOVE = 0x0002;		// Retains the current position (ignores X and Y parameters).
        const uint SWP_NOZORDER = 0x0004;		// Retains the current Z order (ignores the hWndInsertAfter parameter).
        const uint SWP_NOREDRAW = 0x0008;		// Does not redraw changes. If this flag is set, no repainting of any kind occurs. This applies to the client area, the nonclient area (including the title bar and scroll bars), and any part of the parent window uncovered as a result of the window being moved. When this flag is set, the application must explicitly invalidate or redraw any parts of the window and parent window that need redrawing.
        const uint SWP_NOACTIVATE = 0x0010;		// Does not activate the window. If this flag is not set, the window is activated and moved to the top of either the topmost or non-topmost group (depending on the setting of the hWndInsertAfter parameter).
        const uint SWP_FRAMECHANGED = 0x0020;		// Sends a WM_NCCALCSIZE message to the window, even if the window's size is not being changed. If this flag is not specified, WM_NCCALCSIZE is sent only when the window's size is being changed.
        const uint SWP_SHOWWINDOW = 0x0040;		// Displays the window.
        const uint SWP_HIDEWINDOW = 0x0080;		// Hides the window.
        const uint SWP_NOCOPYBITS = 0x0100;		// Discards the entire contents of the client area. If this flag is not specified, the valid contents of the client area are saved and copied back into the client area after the window is sized or positioned.
        const uint SWP_NOOWNERZORDER = 0x0200;	// Does not change the owner window's position in the Z order.
        const uint SWP_NOSENDCHANGING = 0x0400;	// Prevents the window from receiving the WM_WINDOWPOSCHANGING message.

    [DllImport("user32.dll")]
		static extern int GetWindowLong(IntPtr hWnd, int nIndex);

		[DllImport("user32.dll")]
		static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

		[DllImport("user32.dll", ExactSpelling = true)]
		static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

		ComponentFactory.Krypton.Toolkit.KryptonPalette myPalette;

		private short _sync_period;
		private Thread sync_artThread;
		private Thread sync_time;
		private MenuStrip menuStrip;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripMenuItem printSetupToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripMenuItem aboutToolStripMenuItem;
		private ToolStripMenuItem fileMenu;
		private ToolStripMenuItem newToolStripMenuItem;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripMenuItem helpMenu;
		private ToolTip toolTip;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel statusOperacije;
		private ToolStripMenuItem sinhronizacijaToolStripMenuItem;
		private ToolStripMenuItem sihronizacijaArtikalaToolStripMenuItem;
		private ToolStripMenuItem sinhronizacijaKasiraToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem sinhronizacijaRačunaToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem sinhronizujSveToolStripMenuItem;
		private ToolStripStatusLabel statusMreze;
		private Panel loginPanel;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem izveštajiProdajeToolStripMenuItem;
		private ToolStripMenuItem presekStanjaToolStripMenuItem;
		private ToolStripMenuItem dnevniIzneštajToolStripMenuItem;
		private ToolStripMenuItem toolStripMenuItem2;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem periodičniIzveštajToolStripMenuItem;
		private ToolStripMenuItem toolStripMenuItem3;
		private ToolStripStatusLabel SerialNumberLabel;
		private ToolStripMenuItem toolStripMenuItem1;
		private ToolStripStatusLabel datum_isteka;
		private ToolStripMenuItem pomoćToolStripMenuItem;
		private ToolStripMenuItem podešavanjeProgramaToolStripMenuItem;
		private ToolStripMenuItem kontrolPanelToolStripMenuItem;
		private ToolStripMenuItem toolStripMenuItem4;
		private ToolStripStatusLabel _infoStatus;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripMenuItem sinhronizujeSveArtikleToolStripMenuItem;
		private ToolStripMenuItem pregledIydatihAvansnihRačunaToolStripMenuItem;
		/// <summary>
		/// The status bar labels the sync thread writes: a text set from another thread is handed
		/// to the thread that owns the status bar (BeginInvoke), so the sync never waits on the UI.
		/// </summary>
		class StatusOznaka : ToolStripStatusLabel
		{
			public override string Text
			{
				get => base.Text;
				set
				{
					if (Owner != null && Owner.InvokeRequired) Owner.BeginInvoke((Action)(() => base.Text = value));
					else base.Text = value;
				}
			}
		}
		/// <summary>
		/// Helper for database access, conversions, logging and server calls, shared by the startup
		/// code and the background sync thread.
		/// </summary>
		myClass myVar = new myClass();
		FingerPrint myFinger = new FingerPrint();
		private System.ComponentModel.IContainer components = null;
		public MainForm()
		{
			InitializeComponent();
			myVar.getDBParam();
			myVar.create_view();
			statusOperacije.Text = "";
			// The fingerprint value serves as this installation's serial number and is also sent
			// with every uploaded receipt.
			SerialNumberLabel.Text = "SN: " + FingerPrint.Value();
			try
			{
				// Clipboard access can throw when another process holds the clipboard, so a
				// failure here is ignored and startup continues.
				Clipboard.SetText(FingerPrint.Value());
			}
			catch { }
			foreach (Control control in Controls)
			{
				MdiClient client = control as MdiClient;
				if (client != null)
				{
					client.BackColor = Color.FromArgb(171, 171, 171);
					client.Dock = DockStyle.Fill;
					// Clearing WS_EX_CLIENTEDGE removes the sunken border around the MDI client
					// area. Where user32.dll is missing (Mono) the calls throw, and the border stays.
					try {
					int lStyle = GetWindowLong(client.Handle, GWL_EXSTYLE);
					lStyle &= ~(WS_EX_CLIENTEDGE);
					SetWindowLong(client.Handle, GWL_EXSTYLE, lStyle);
					// SWP_FRAMECHANGED makes Windows recalculate the non-client frame so the
					// removed border takes effect, while the other flags keep the window's size,
					// position, Z order and activation unchanged.
					SetWindowPos(client.Handle, IntPtr.Zero, 0, 0, 0, 0, (SWP_NOACTIVATE | SWP_NOZORDER | SWP_NOMOVE | SWP_NOSIZE | SWP_NOOWNERZORDER | SWP_FRAMECHANGED));
					} catch { }
					// A form has at most one MdiClient, so the search stops at the first one
					// found.
					break;
				}
			}
			// The licence line is written before the sync thread starts writing the status bar.
			check_parameters();
			try
			{
                // This must run before the receipt form opens and before the sync thread starts,
                // because both read the tables it creates and repairs.
                createJsonError();
                Session.id_kasira = 0;
				bool kon = Session.proveriKonfiguraciju;
				_infoStatus.Text = "";
				myVar.sendPIN();

				loginPanel.Visible = false;
				Form childForm = new racuniFrm();
				CheckMdiChildren(childForm);

				// The sync loop runs on its own thread for the life of the process, so the UI
				// thread is never blocked by server calls.
				sync_artThread = new Thread(sync_all_items);
				sync_artThread.Start();
				_sync_period = Session.sync_period;
				Assembly assembly = Assembly.GetExecutingAssembly();
				FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
				Text = Text + " eRacuni ver." + fileVersionInfo.FileVersion +" ";
			

            }
            catch (Exception err)
			{
				// If any startup step throws, the error is shown and a full item sync is started
				// through the menu handler.
				MessageBox.Show(err.Message);
				sinhronizujeSveArtikleToolStripMenuItem_Click(null, null);
			}
		}

		/// <summary>
		/// Prepares the local database at startup. It creates the json table, seeds the prefiksi
		/// table, adds an autoincrement id to artikli when that column is absent, and removes
		/// duplicate item codes.
		/// </summary>
		private void createJsonError()
		{
			string sql;
			sql = "CREATE TABLE IF NOT EXISTS json ( 'name' TEXT); ";
			using (var conn = new SQLiteConnection(myClass.connStr))
			{
				{
					conn.Open();

					SQLiteCommand cmd = new SQLiteCommand(sql, conn);
					SQLiteDataReader rs = cmd.ExecuteReader();
					rs.Close();

					// The seed rows are inserted only when there is not exactly one row with
					// prefix 50, which is used as the marker that seeding has already been done.
					sql = "select count(prefix) as broj from prefiksi where prefix = 50";
					cmd = new SQLiteCommand(sql, conn);
					rs = cmd.ExecuteReader();
					rs.Read();
					try
					{
						var br = myVar.toInt(rs["broj"].ToString());
						if (br != 1)
						{
							sql = "Insert into prefiksi (prefix, naziv) values ('36', 'Broj lične karte po Odluci'); ";
							sql += "Insert into prefiksi (prefix, naziv) values ('20', 'Broj SNPDV'); ";
							sql += "Insert into prefiksi (prefix, naziv) values ('21', 'Broj LNPDV'); ";
							sql += "Insert into prefiksi (prefix, naziv) values ('30', 'Broj PPO-PDV'); ";
							sql += "Insert into prefiksi (prefix, naziv) values ('31', 'Broj ZPPO-PDV'); ";
							sql += "Insert into prefiksi (prefix, naziv) values ('32', 'Broj MPPO-PDV'); ";
							sql += "Insert into prefiksi (prefix, naziv) values ('33', 'Broj IPPO-PDV'); ";
							sql += "Insert into prefiksi (prefix, naziv) values ('50', 'Broj korporacijske kartice'); ";
							sql += "Insert into prefiksi (prefix, naziv) values ('60', 'Vremenski period za ref. ddmmgggg_ddmmgggg formatu'); ";
							rs.Close();
							cmd = new SQLiteCommand(sql, conn);
							rs = cmd.ExecuteReader();
						}
					}
					catch { }
                    rs.Close();

						// A count of zero means artikli still has no id column. The table is then
						// rebuilt with id as an AUTOINCREMENT primary key, and its indexes are
						// recreated.
						sql = "SELECT COUNT(*) AS CNTREC FROM pragma_table_info('artikli') WHERE name='id'";
                    cmd = new SQLiteCommand(sql, conn);
                    rs = cmd.ExecuteReader();
                    rs.Read();
                    try
                    {
                        var br = myVar.toInt(rs["CNTREC"].ToString());
						rs.Close();

						if (br == 0)
						{
							// The current base.db is copied to base_back.db before the rebuild,
							// replacing any earlier backup.
							var _sourceFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\db\\base.db";
							var _destinationFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\db\\base_back.db";
							if (File.Exists(_destinationFilePath))
							{File.Delete(_destinationFilePath);}
                            File.Copy(_sourceFilePath, _destinationFilePath);

							sql = "CREATE TABLE main.artikli_new (id_art integer(25) NOT NULL,sifra TEXT,barcode TEXT,naziv_artikla TEXT,dopunski_naziv TEXT,cena real,kolicina real,jm TEXT,sn_dozvoljeno INTEGER DEFAULT 0,nazivStope TEXT,naziv_podgrupe TEXT,naziv_grupe TEXT,id_p_stope TEXT,procenat_stope TEXT,roba TEXT,record_time text,id INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT);  INSERT INTO main.artikli_new (id_art, sifra, barcode, naziv_artikla, dopunski_naziv, cena, kolicina, jm, sn_dozvoljeno, nazivStope, naziv_podgrupe, naziv_grupe, id_p_stope, procenat_stope, roba, record_time) SELECT id_art, sifra, barcode, naziv_artikla, dopunski_naziv, cena, kolicina, jm, sn_dozvoljeno, nazivStope, naziv_podgrupe, naziv_grupe, id_p_stope, procenat_stope, roba, record_time FROM artikli;  DROP table artikli; DROP INDEX racuni_idx1; ALTER TABLE main.artikli_new RENAME TO artikli; CREATE INDEX main.art_1 ON artikli (id_art ASC); CREATE INDEX main.art_2 ON artikli ( sifra ASC ); CREATE INDEX main.art_3 ON artikli ( naziv_artikla ASC ); CREATE INDEX main.art_4 ON artikli ( dopunski_naziv ASC ); CREATE INDEX main.art_5 ON artikli ( naziv_podgrupe ASC ); CREATE INDEX main.art_6 ON artikli ( naziv_grupe ASC ); ";

							cmd = new SQLiteCommand(sql, conn);
							rs = cmd.ExecuteReader();
							rs.Close();
						}
					}
					catch { }


					// Descending order by sifra puts rows with the same code next to each other,
					// which the loop below depends on.
					sql = "select * from artikli ORDER BY sifra desc";
					cmd = new SQLiteCommand(sql, conn);
					rs = cmd.ExecuteReader();


					// The first row read for each sifra is kept. Every following row with the same
					// sifra is queued for deletion by id. An empty artikli (a new database) has none.
					if (!rs.Read()) { rs.Close(); return; }
					var _id = rs["id"].ToString();
					var _sifra = rs["sifra"].ToString();
					// All deletions run in one transaction, so they are committed together.
					sql = " BEGIN TRANSACTION; ";
					while (rs.Read())
					{	
						var rso = rs["sifra"].ToString();
						if(rso == _sifra)
                        {
							sql += string.Format(" delete from artikli where id = {0}; ", myVar.toInt64(rs["id"].ToString()));
						}
						else
                        {
                            _id = rs["id"].ToString();
                            _sifra = rs["sifra"].ToString();
                        }
                    }
					rs.Close();
					sql += " commit;";

					cmd = new SQLiteCommand(sql, conn);
					rs = cmd.ExecuteReader();
					rs.Close();


				}
			}
		}

		
		/// <summary>
		/// Only one child form of each type is kept open. If a form of the same type already
		/// exists, it is focused and the new instance is never shown.
		/// </summary>
		void CheckMdiChildren(Form form)
		{
			foreach (Form childForm in MdiChildren)
			
				if (childForm.GetType() == form.GetType())
				{
					childForm.Focus();
					return;
				}
			
			try
			{
				form.MdiParent = this;
				form.Show();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}
		private void ExitToolsStripMenuItem_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Izlazak iz programa", "ERacuni", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// The sync thread is aborted before the process exits so that it cannot keep
				// running after the window closes.
				sync_artThread?.Abort();
				Environment.Exit(1);
			}
		}
		private void Form_FormClosing(object sender, FormClosingEventArgs e)
		{
			sync_artThread?.Abort();
			Environment.Exit(1);
		}
		private void newToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Form childForm = new racuniFrm();
			CheckMdiChildren(childForm);
		}

		/// <summary>
		/// Runs one full sync pass over cashiers, reports, prices, items and receipts, then waits
		/// before the next pass.
		/// </summary>
		private void sync_all_items()
		{
			
			while (true)
			{
				sync_kasiri();
				sync_vta();
				sync_dnevni_izvestaji();				
				sync_pp();
				sync_art();
				sync_art_q();
				sync_agreedprices();
				send_invoiceAsync(); 
				check_parameters();
				// sync_period is given in seconds. For example, a value of 60 gives a sleep of
				// 60000 ms.
				Thread.Sleep((Session.sync_period * 1000));
			}
		}
		private void podešavanjeProdajnogMestaToolStripMenuItem_Click(object sender, EventArgs e)
        {
			Form childForm = new system_table();
				CheckMdiChildren(childForm);
		}

		private void sihronizacijaArtikalaToolStripMenuItem_Click(object sender, EventArgs e)
		{
				sync_art();
		}

		/// <summary>
		/// Uploads up to 250 unsynced receipts, one POST request each, and marks the receipts the
		/// server accepted.
		/// </summary>
		private async Task send_invoiceAsync()
		{
			try
			{
				if (Session.check_net_connect)
				{
					statusOperacije.Text = "Započeto slanje fiskalnih isečaka na server " + DateTime.Now.ToString("HH:mm:ss");
					int count = 0;


					List<string> jsonArray = new List<string>();
					List<string> idRacuna = new List<string>();

					string finger = FingerPrint.Value();
					using (var conn = new SQLiteConnection(myClass.connStr))
					{
						{
							conn.Open();
							// Only receipts with no sync date and invoiceType 0 or 4 are sent.
							// Each pass sends at most 250, and later passes pick up the rest.
							string sql = "select * from racuni where datum_sinhronizacije  IS NULL and (invoiceType = 0 or invoiceType = 4)  limit 250";
                            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
							SQLiteDataReader rs = cmd.ExecuteReader();
							sql = "";
							// All rows are read into memory first, so the reader is closed before
							// the network calls start.
							List<racun> racuni = new List<racun>();
							while (rs.Read())
							{
								racun inv = new racun();
								inv._invoice_text = rs["_invoice_text"].ToString();
								inv._vericationUrl = rs["_vericationUrl"].ToString();
								inv.id = rs["id"].ToString();
								inv.id_magacina = rs["id_magacina"].ToString();
								inv.id_kasira = rs["id_kasira"].ToString();
								inv.datum = rs["datum"].ToString();
								inv.sdcDateTime = rs["sdcDateTime"].ToString();
								inv.invoiceType = rs["invoiceType"].ToString();
								inv.transactionType = rs["transactionType"].ToString();
								inv.godina = rs["godina"].ToString();
								inv.idPP = rs["idPP"].ToString();
								inv.ukupno = rs["ukupno"].ToString();
								inv.invoiceNumber = rs["invoiceNumber"].ToString();
								inv.referentDocumentNumber = rs["referentDocumentNumber"].ToString();
								inv._Cash = rs["_Cash"].ToString();
								inv._Card = rs["_Card"].ToString();
								inv._Check = rs["_Check"].ToString();
								inv._Wire_Transfer = rs["_Wire_Transfer"].ToString();
								inv._Mobile_Money = rs["_Mobile_Money"].ToString();
								inv._Voucher = rs["_Voucher"].ToString();
								inv._Other = rs["_Other"].ToString();
								inv.prodavac = rs["prodavac"].ToString();
								inv.napomena = rs["napomena"].ToString();
								inv.Voucher_no = rs["Voucher_no"].ToString();
								inv.InvoiceId = rs["InvoiceId"].ToString();
								racuni.Add(inv);
							}
							rs.Close();
							rs = null;
							foreach (racun _rs in racuni)
							{
								sync_invoice invoice = new sync_invoice();
								invoice.finger = FingerPrint.Value();
								invoice.id_racuna = myVar.toInt32(_rs.id);
								invoice.id_magacina = myVar.toInt(_rs.id_magacina);
								invoice.id_kasira = myVar.toInt(_rs.id_kasira);
								invoice.datum = _rs.datum;
								invoice.make_invoice = 0;
                                // make_invoice is set to 1 only when the receipt has an idPP
                                // greater than zero.
                                if (myVar.toInt64(_rs.idPP) > 0) invoice.make_invoice = 1;
                                invoice.sdcDateTime = _rs.sdcDateTime;
								invoice.invoiceType = myVar.toInt(_rs.invoiceType);
								invoice.transactionType = myVar.toInt(_rs.transactionType);
								invoice.godina = myVar.toInt(_rs.godina);
								invoice.idPP = myVar.toInt(_rs.idPP);
								invoice.ukupno = myVar.toDouble(_rs.ukupno);
								invoice.invoiceNumber = _rs.invoiceNumber;
								invoice.referentDocumentNumber = _rs.referentDocumentNumber;
								invoice._Cash = myVar.toDouble(_rs._Cash);
								invoice._Card = myVar.toDouble(_rs._Card);
								invoice._Check = myVar.toDouble(_rs._Check);
								invoice._Wire_Transfer = myVar.toDouble(_rs._Wire_Transfer);
								invoice._Mobile_Money = myVar.toDouble(_rs._Mobile_Money);
								invoice._Voucher = myVar.toDouble(_rs._Voucher);
								invoice._Other = myVar.toDouble(_rs._Other);
								invoice.prodavac = _rs.prodavac;
								invoice.napomena = _rs.napomena;
								invoice.Voucher_no = _rs.Voucher_no;
								invoice.InvoiceId = _rs.InvoiceId;
								List<sync_invoice.ItemR> stavke = invoice_item(_rs.id);
                                invoice.items = stavke;


								List<sync_invoice.TaxItems> tax_stavke = invoice_tax(_rs.id);
                                invoice.taxItems = tax_stavke;

								var settings = new Newtonsoft.Json.JsonSerializerSettings
								{
									Converters = { new CustomDateTimeConverter() }
								};
								// The JSON is sent as serialized, so a quote or backslash in a text
								// keeps its escape.
								var jsonInvoice = JsonConvert.SerializeObject(invoice, settings);
                                string url = (myClass.server_address + "/addInvoice");
                                dynamic _respons = myVar.sendDataToSrvPOSTAsync(jsonInvoice, url, null);

								// The result code 0100 counts as accepted. Any other result, or
								// no answer (null), is logged together with the JSON that was
								// sent, and that receipt stays unsynced so it is retried on the
								// next pass.
								if (_respons?.result == "0100")
								{
									// The sync timestamp uses local time with its offset.
									var update_date = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz");
                                    // Update statements are collected and run once after the loop.
                                    // If an exception is thrown partway through, none of this
                                    // pass's marks are written.
                                    sql += string.Format("update racuni set datum_sinhronizacije = '{0}' where id = {1}; ", update_date, invoice.id_racuna);
									count++;
								}
								else
								{
									myVar.LogFailure(_respons?.result);
									myVar.LogFailure(jsonInvoice);
								}
								// Shows a running count of accepted receipts while the upload is
								// in progress.
								_infoStatus.Text = count.ToString();
							}
							if (sql.Length > 0)
							{
								cmd = new SQLiteCommand(sql, conn);
								rs = cmd.ExecuteReader();
								rs.Close();
							}
						}
					}
					statusOperacije.Text = "Sinhronizacija fiskalnih isečaka  je zavrčena " + DateTime.Now.ToString("HH:mm:ss") + ". Sinhronizovano je " + count + " racuna.";
					_infoStatus.Text = "";
				}
			}
			catch (Exception err)
			{
				myVar.LogFailure(err.Message);
				
			}
			_infoStatus.Text = "";
		}

		/// <summary>
		/// Returns true if any public string property of the object contains a backslash.
		/// Properties of other types, including lists, are not inspected.
		/// </summary>
		private bool ContainsEscapeSequences(object obj)
		{
			var properties = obj.GetType().GetProperties();
			foreach (var property in properties)
			{
				if (property.PropertyType == typeof(string))
				{
					string value = (string)property.GetValue(obj);
					if (value != null && value.Contains("\\"))
					{
						return true;
					}
				}
			}
			return false;
		}


	}


}
