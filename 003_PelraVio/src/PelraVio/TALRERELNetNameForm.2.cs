/*
 * Modal dialog for editing a network name: the constructor fills the text box, OK copies its text
 * into the stored name and closes with OK, and Cancel or Escape closes leaving NetName unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace pelraVio
{
	public class TALRERELNetNameForm : Form
	{
		private string m_strNetName;

		private Button button_OK;

		private Button button_Cancel;

		private TextBox textBox_netName;

		private Label label_netName;

		private Container components;

		public string NetName
		{
			get
			{
				return this.m_strNetName;
			}
			set
			{
				this.m_strNetName = value;
			}
		}

		public TALRERELNetNameForm(string _strNetName)
		{
			// If setup throws, the finally disposes the half-built form before the exception
			// propagates.
			bool initialized = false;
			try
			{
				this.InitializeComponent();
				this.m_strNetName = _strNetName;
				this.textBox_netName.Text = _strNetName;
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		private void DisposeComponents()
		{
			Container container = this.components;
			if (container != null)
			{
				container.Dispose();
			}
		}

		private void InitializeComponent()
		{
			this.button_OK = new Button();
			this.button_Cancel = new Button();
			this.textBox_netName = new TextBox();
			this.label_netName = new Label();
			SuspendLayout();
			this.button_OK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.button_OK.Location = new Point(218, 60);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new Size(78, 30);
			this.button_OK.TabIndex = 0;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += this.button_OK_Click;
			this.button_Cancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.button_Cancel.DialogResult = DialogResult.Cancel;
			this.button_Cancel.Location = new Point(310, 60);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new Size(78, 30);
			this.button_Cancel.TabIndex = 1;
			this.button_Cancel.Text = "Abbruch";
			this.button_Cancel.UseVisualStyleBackColor = true;
			this.textBox_netName.Anchor = AnchorStyles.Right;
			this.textBox_netName.Location = new Point(120, 12);
			this.textBox_netName.Name = "textBox_netName";
			this.textBox_netName.Size = new Size(268, 22);
			this.textBox_netName.TabIndex = 2;
			this.label_netName.AutoSize = true;
			this.label_netName.Location = new Point(12, 15);
			this.label_netName.Name = "label_netName";
			this.label_netName.Size = new Size(87, 17);
			this.label_netName.TabIndex = 3;
			this.label_netName.Text = "Netz-Name_";
			AcceptButton = this.button_OK;
			AutoScaleDimensions = new SizeF(8f, 16f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = this.button_Cancel;
			ClientSize = new Size(400, 102);
			Controls.Add(this.label_netName);
			Controls.Add(this.textBox_netName);
			Controls.Add(this.button_Cancel);
			Controls.Add(this.button_OK);
			Name = "TALRERELNetNameForm";
			Text = "Netz-Name festlegen_";
			ResumeLayout(false);
			PerformLayout();
		}

		private void button_OK_Click(object sender, EventArgs e)
		{
			this.m_strNetName = this.textBox_netName.Text;
			// Setting the result closes a modal dialog with OK.
			DialogResult = DialogResult.OK;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The finally runs base disposal even after the early return or if disposing
				// components throws.
				try
				{
					this.DisposeComponents();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			// Reached only when disposing is false.
			base.Dispose(false);
		}
	}
}
