/*
 * A small dialog that shows a net name in a text box and hands back the edited name. The OK button
 * copies the text into NetName and sets DialogResult to OK. Cancel is the form's CancelButton, so
 * it closes the dialog with Cancel and NetName keeps the value given to the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelraVio
{
	/// <summary>
	/// Zusammenfassung für PITNetNameForm.
	/// </summary>
	public class TALRERELNetNameForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button	button_OK;
		private System.Windows.Forms.Button	button_Cancel;
		private System.Windows.Forms.TextBox	textBox_netName;
		private System.ComponentModel.Container	components;
		private System.Windows.Forms.Label	label_netName;
		private string	m_strNetName;

		public string	NetName
		{
			get { return m_strNetName; }
			set { m_strNetName = value; }
		}
		public TALRERELNetNameForm(string _strNetName)
		{
			//
			// Erforderlich für die Unterstützung des Windows Form-Designers
			//
			InitializeComponent();

			// Sets both the field and the box, so NetName returns the starting name if the dialog
			// is cancelled.
			m_strNetName  = _strNetName;
			textBox_netName.Text	= _strNetName;
		}
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit Dispose, not from a finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode mit dem Code-Editor nicht geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.textBox_netName = new System.Windows.Forms.TextBox();
			this.label_netName = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_OK.Location = new System.Drawing.Point(218, 60);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(78, 30);
			this.button_OK.TabIndex = 0;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(310, 60);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(78, 30);
			this.button_Cancel.TabIndex = 1;
			this.button_Cancel.Text = "Abbruch";
			this.button_Cancel.UseVisualStyleBackColor = true;
			// 
			// textBox_netName
			// 
			this.textBox_netName.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
			this.textBox_netName.Location = new System.Drawing.Point(120, 12);
			this.textBox_netName.Name = "textBox_netName";
			this.textBox_netName.Size = new System.Drawing.Size(268, 22);
			this.textBox_netName.TabIndex = 2;
			// 
			// label_netName
			// 
			this.label_netName.AutoSize = true;
			this.label_netName.Location = new System.Drawing.Point(12, 15);
			this.label_netName.Name = "label_netName";
			this.label_netName.Size = new System.Drawing.Size(87, 17);
			this.label_netName.TabIndex = 3;
			this.label_netName.Text = "Netz-Name_";
			// 
			// TALRERELNetNameForm
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(400, 102);
			this.Controls.Add(this.label_netName);
			this.Controls.Add(this.textBox_netName);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Name = "TALRERELNetNameForm";
			this.Text = "Netz-Name festlegen_";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#region "BUTTONS"
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// The text is read only here, on OK or on Enter through AcceptButton.
			m_strNetName = textBox_netName.Text;
			// Setting DialogResult closes a modal dialog and returns OK to the caller of
			// ShowDialog.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
		#endregion
	}
}
