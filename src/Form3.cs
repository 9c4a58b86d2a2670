/*
 * Provides a small modal input dialog with one text box, two caption labels and an optional
 * checkbox. The caller prepares it with the set_ methods, shows it, then reads DialogResult and
 * input_text. OK copies the box text into input_text and Cancel sets it to null. Dropping files
 * puts only the first path into the box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace _00copy
{
	public class Form3 : Form
	{
		public string input_text;

		private IContainer components;

		private Button cancel_button;

		private Button ok_button;

		private TextBox tB_input;

		private Label label1;

		private Label label2;

		private ToolTip toolTip1;

		private CheckBox cB_disp;

		public Form3()
		{
			InitializeComponent();
			StartPosition = FormStartPosition.CenterScreen;
		}

		private void Form3_Load(object sender, EventArgs e)
		{
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
		}

		public void set_text(string str)
		{
			tB_input.Text = str;
			// Puts the caret after the preset text.
			tB_input.SelectionStart = tB_input.TextLength;
		}

		public void set_cb_disp(bool sw)
		{
			// Shows or hides the checkbox; set_cb_disp_stat sets its checked state.
			cB_disp.Visible = sw;
		}

		public void set_cb_disp_stat(bool sw)
		{
			cB_disp.Checked = sw;
		}

		public bool get_cb_disp_stat()
		{
			return cB_disp.Checked;
		}

		public void set_label(int no, string str)
		{
			if (no == 1)
			{
				label1.Text = str;
			}
			if (no == 2)
			{
				label2.Text = str;
			}
		}

		/// <summary>
		/// Any mode other than 0 or 1 leaves the tooltip unchanged.
		/// </summary>
		public void set_tooltip(int mode)
		{
			if (mode == 0)
			{
				toolTip1.SetToolTip(tB_input, "");
			}
			if (mode == 1)
			{
				toolTip1.SetToolTip(tB_input, "ドラッグ＆ドロップ可");
			}
		}

		private void ok_button_Click(object sender, EventArgs e)
		{
			input_text = tB_input.Text;
			// input_text is filled before DialogResult closes the modal form, so it can be read
			// after ShowDialog returns.
			DialogResult = DialogResult.OK;
		}

		private void cancel_button_Click(object sender, EventArgs e)
		{
			input_text = null;
			DialogResult = DialogResult.Cancel;
		}

		private void tB_input_DragDrop(object sender, DragEventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop, autoConvert: false);
			// Only the first dropped path is used, and it replaces the box text.
			textBox.Text = paths[0];
		}

		private void tB_input_DragEnter(object sender, DragEventArgs e)
		{
			// Only file drops are accepted.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Form3));
			cancel_button = new Button();
			ok_button = new Button();
			tB_input = new TextBox();
			label1 = new Label();
			label2 = new Label();
			toolTip1 = new ToolTip(components);
			cB_disp = new CheckBox();
			SuspendLayout();
			cancel_button.Location = new Point(144, 72);
			cancel_button.Name = "cancel_button";
			cancel_button.Size = new Size(75, 23);
			cancel_button.TabIndex = 5;
			cancel_button.Text = "キャンセル";
			cancel_button.UseVisualStyleBackColor = true;
			cancel_button.Click += new EventHandler(cancel_button_Click);
			ok_button.Location = new Point(64, 72);
			ok_button.Name = "ok_button";
			ok_button.Size = new Size(75, 23);
			ok_button.TabIndex = 4;
			ok_button.Text = "OK";
			ok_button.UseVisualStyleBackColor = true;
			ok_button.Click += new EventHandler(ok_button_Click);
			tB_input.AllowDrop = true;
			tB_input.Location = new Point(16, 16);
			tB_input.Name = "tB_input";
			tB_input.Size = new Size(200, 19);
			tB_input.TabIndex = 3;
			tB_input.DragDrop += new DragEventHandler(tB_input_DragDrop);
			tB_input.DragEnter += new DragEventHandler(tB_input_DragEnter);
			label1.AutoSize = true;
			label1.Location = new Point(16, 40);
			label1.Name = "label1";
			label1.Size = new Size(35, 12);
			label1.TabIndex = 6;
			label1.Text = "label1";
			label2.AutoSize = true;
			label2.Location = new Point(16, 56);
			label2.Name = "label2";
			label2.Size = new Size(35, 12);
			label2.TabIndex = 7;
			label2.Text = "label2";
			cB_disp.AutoSize = true;
			cB_disp.Location = new Point(8, 76);
			cB_disp.Name = "cB_disp";
			cB_disp.Size = new Size(60, 16);
			cB_disp.TabIndex = 8;
			cB_disp.Text = "再表示";
			toolTip1.SetToolTip(cB_disp, "OKボタンで終了後に再表示");
			cB_disp.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(228, 102);
			base.Controls.Add(cancel_button);
			base.Controls.Add(ok_button);
			base.Controls.Add(label2);
			base.Controls.Add(label1);
			base.Controls.Add(tB_input);
			base.Controls.Add(cB_disp);
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.Name = "Form3";
			Text = "Form3";
			base.Load += new EventHandler(Form3_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
