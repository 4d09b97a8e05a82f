/*
 * Modal dialog that shows a metafile's records as a checklist. MetaForm fills lbRecords directly
 * and later reads each item's checked state. The OK and Cancel buttons carry dialog results, so
 * clicking either one closes the form and returns that result to ShowDialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PlayMeta
{
	public class MetaItems : System.Windows.Forms.Form
	{
		/// <summary>
		/// Public so MetaForm can add items and query check states. Item order has to match the
		/// metafile's record order.
		/// </summary>
		public CheckedListBox lbRecords;
		private System.Windows.Forms.Label lblRecords;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;

		public MetaItems()
		{
			lbRecords = new CheckedListBox();
			lblRecords = new System.Windows.Forms.Label();
			btnCancel = new System.Windows.Forms.Button();
			btnOk = new System.Windows.Forms.Button();
			
			// Layout is suspended while the controls are configured and resumed once at the end.
			this.SuspendLayout();
			
			//lbRecords
			this.lbRecords.Location = new System.Drawing.Point(8, 24);
			this.lbRecords.Name = "lbRecords";
			this.lbRecords.Size = new System.Drawing.Size(328, 199);
			this.lbRecords.TabIndex = 0;

			//lblRecords
			this.lblRecords.Location = new System.Drawing.Point(8, 8);
			this.lblRecords.Name = "lblRecords";
			this.lblRecords.Size = new System.Drawing.Size(288, 16);
			this.lblRecords.TabIndex = 1;
			this.lblRecords.Text = "Выберите записи метафайла для воспроизведения:";
			
			// btnCancel
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(264, 232);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Отмена";
			
			// btnOk
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(184, 232);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "OK";
			
			// MetaItems
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(344, 266);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		this.btnOk,
																		this.btnCancel,
																		this.lblRecords,
																		this.lbRecords});
			// A fixed dialog border stops resizing, which suits the absolutely positioned
			// controls.
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "MetaItems";
			this.Text = "Воспроизведение";
			this.ResumeLayout(false);
		}
	}
}
