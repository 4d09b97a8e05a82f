/*
 * Opens an EMF file chosen from the menu and lists its records as checkboxes in a MetaItems
 * dialog. On each repaint it replays only the records that are checked. The list's contents,
 * mfImage and curRecord are shared between the two enumeration callbacks. Painting depends on
 * OpenMetafile having filled the list first, because DrawRecordsCallback finds a record's item by
 * its position in enumeration order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace PlayMeta
{
	public partial class MetaForm : Form
	{
		MainMenu mnuMain;
		private OpenFileDialog dlgOpen;
		private MenuItem mnuOpen;
		private MenuItem mnuSeparator;
		private MenuItem mnuExit;
		private MenuItem mnuMetafile;
		
		private MetaItems frmItems;
		private Metafile mfImage;
		/// <summary>
		/// Position of the record being replayed, reset to zero at the start of each paint so that
		/// the nth record maps to the nth list item.
		/// </summary>
		private int curRecord;

		public MetaForm()
		{
			frmItems = new MetaItems();
			mfImage = null;
			curRecord = 0;
			mnuMain = new MainMenu();
			mnuMetafile = new MenuItem();
			mnuOpen = new MenuItem();
			mnuSeparator = new MenuItem();
			mnuExit = new MenuItem();
			dlgOpen = new OpenFileDialog();
			
			mnuMain.MenuItems.AddRange(new MenuItem[] { mnuMetafile });
			
			mnuMetafile.Index = 0;
			mnuMetafile.MenuItems.AddRange(new MenuItem[] { mnuOpen, mnuSeparator, mnuExit });
			mnuMetafile.Text = "Метафайл";
			
			mnuOpen.Index = 0;
			mnuOpen.Text = "Открыть...";
			mnuOpen.Click += new EventHandler(this.mnuOpen_Click);
			
			mnuSeparator.Index = 1;
			mnuSeparator.Text = "-";
			
			mnuExit.Index = 2;
			mnuExit.Text = "Выход";
			mnuExit.Click += new EventHandler(this.mnuExit_Click);
	
			dlgOpen.Filter = "Метафайлы (*.emf)|*.emf";
			dlgOpen.ShowReadOnly = true;
		
			this.AutoScaleBaseSize = new Size(5, 13);
			this.ClientSize = new Size(312, 230);
			this.Menu = mnuMain;
			this.Name = "MetaForm";
			this.Text = "PlayMetafile";
		}

		[STAThread]
		static void Main() 
		{
			Application.Run(new MetaForm());
		}
		
		public bool EnlistRecordsCallback(EmfPlusRecordType recordType, int flags, int dataSize, IntPtr recordData, PlayRecordCallback callbackData)
		{
			// Each record is added already checked, so by default the whole metafile replays.
			// Returning true keeps the enumeration going.
			frmItems.lbRecords.Items.Add(recordType.ToString(), true);
			return true;
		}

		public bool DrawRecordsCallback(EmfPlusRecordType recordType, int flags, int dataSize, IntPtr recordData, PlayRecordCallback callbackData)
		{
			// Relies on this enumeration visiting records in the same order as
			// EnlistRecordsCallback.
			if (frmItems.lbRecords.GetItemChecked(curRecord))
			{
				byte[] data = null;
				// PlayRecord takes a managed byte array, so record data is copied out of unmanaged
				// memory. A record with no data pointer is passed as null.
				if (recordData != IntPtr.Zero)
				{
					data = new byte[dataSize];
					Marshal.Copy(recordData, data, 0, dataSize);
				}
				mfImage.PlayRecord(recordType, flags, dataSize, data);
			}
			// Advanced for every record, checked or not, so list positions stay aligned.
			curRecord++;
			return true;
		}

		private void OpenMetafile(string fileName)
		{
			// Cleared first so the list holds only the new file's records.
			frmItems.lbRecords.Items.Clear();
            
			mfImage = new Metafile(fileName);
			using (Graphics g = Graphics.FromHwnd(this.Handle))
			{
				// The callback never calls PlayRecord, so this pass only collects record types and
				// draws nothing.
				g.EnumerateMetafile(mfImage, new Point(0, 0), this.ClientRectangle, GraphicsUnit.Pixel, new Graphics.EnumerateMetafileProc(EnlistRecordsCallback));
			}
			
			// OK hooks up the paint handler so the selected records are drawn. Cancel unhooks it
			// so the metafile is no longer painted.
			DialogResult res = frmItems.ShowDialog();
			if (res == DialogResult.OK)
				this.Paint += new PaintEventHandler(this.MetaForm_Paint);
			else
				this.Paint -= new PaintEventHandler(this.MetaForm_Paint);
		}
		
		private void mnuOpen_Click(object sender, EventArgs e)
		{
			DialogResult res = dlgOpen.ShowDialog(this);
			if (res == DialogResult.OK)
				OpenMetafile(dlgOpen.FileName);
		}

		private void mnuExit_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		
		private void MetaForm_Paint(object sender, PaintEventArgs e)
		{
			if (mfImage != null)
			{
				curRecord = 0;
				// Clears the previous drawing before replaying the selected records.
				e.Graphics.Clear(BackColor);
				e.Graphics.EnumerateMetafile(mfImage, this.ClientRectangle, new Graphics.EnumerateMetafileProc(this.DrawRecordsCallback));
			}
		}
	}
}
