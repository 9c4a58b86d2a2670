/*
 * Provides a modal dialog for editing a multi-line list of paths. On load it places itself
 * relative to Form1 and has no minimize or maximize box. Dropped files are added one per line, the
 * clear button empties the box, and OK or Cancel sets DialogResult and input_text, which is null
 * on cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace _00copy
{
	public class Form4 : Form
	{
		private static Form1 form1;

		public string input_text;

		private IContainer components;

		private Button cancel_button;

		private Button ok_button;

		private TextBox textBox1;

		private Button clr_button;

		public Form4(Form1 fm1)
		{
			InitializeComponent();
			form1 = fm1;
		}

		private void Form4_Load(object sender, EventArgs e)
		{
			// Places the dialog 100 px left of Form1's right edge and 82 px below its top. A Form1
			// at (100, 50) that is 500 wide gives (500, 132).
			int x = form1.Location.X + form1.Size.Width - 100;
			int y = form1.Location.Y + 82;
			base.Location = new Point(x, y);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
		}

		public void set_text(string str)
		{
			textBox1.Text = str;
			textBox1.SelectionStart = textBox1.TextLength;
		}

		private void ok_button_Click(object sender, EventArgs e)
		{
			// DialogResult is set first, but a modal form closes only after this handler returns,
			// so input_text is already filled when ShowDialog returns.
			DialogResult = DialogResult.OK;
			input_text = textBox1.Text;
		}

		private void cancel_button_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			input_text = null;
		}

		private void clr_button_Click(object sender, EventArgs e)
		{
			textBox1.Clear();
		}

		private void textBox1_DragDrop(object sender, DragEventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop, autoConvert: false);
			for (int i = 0; i < paths.Length; i++)
			{
				// Empty entries are skipped. Dropped paths are appended, each on its own line,
				// after the existing text, whose last line is ended first if it has no line break.
				if (paths[i] != "")
				{
					if (textBox.Text != "" && !textBox.Text.EndsWith(Environment.NewLine))
					{
						textBox.Text += Environment.NewLine;
					}
					// For example, text "a" and a drop of "b" give "a", a line break, "b", a line
					// break.
					textBox.Text = textBox.Text + paths[i] + Environment.NewLine;
				}
			}
		}

		private void textBox1_DragEnter(object sender, DragEventArgs e)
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Form4));
			cancel_button = new Button();
			ok_button = new Button();
			textBox1 = new TextBox();
			clr_button = new Button();
			SuspendLayout();
			cancel_button.Location = new Point(96, 0);
			cancel_button.Name = "cancel_button";
			cancel_button.Size = new Size(75, 23);
			cancel_button.TabIndex = 12;
			cancel_button.Text = "キャンセル";
			cancel_button.UseVisualStyleBackColor = true;
			cancel_button.Click += new EventHandler(cancel_button_Click);
			ok_button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			ok_button.Location = new Point(296, 0);
			ok_button.Name = "ok_button";
			ok_button.Size = new Size(75, 23);
			ok_button.TabIndex = 14;
			ok_button.Text = "OK";
			ok_button.UseVisualStyleBackColor = true;
			ok_button.Click += new EventHandler(ok_button_Click);
			textBox1.AllowDrop = true;
			textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			textBox1.Location = new Point(0, 24);
			textBox1.Multiline = true;
			textBox1.Name = "textBox1";
			textBox1.ScrollBars = ScrollBars.Both;
			textBox1.Size = new Size(380, 211);
			textBox1.TabIndex = 20;
			textBox1.WordWrap = false;
			textBox1.DragDrop += new DragEventHandler(textBox1_DragDrop);
			textBox1.DragEnter += new DragEventHandler(textBox1_DragEnter);
			clr_button.Location = new Point(8, 0);
			clr_button.Name = "clr_button";
			clr_button.Size = new Size(75, 23);
			clr_button.TabIndex = 10;
			clr_button.Text = "クリア";
			clr_button.UseVisualStyleBackColor = true;
			clr_button.Click += new EventHandler(clr_button_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(380, 235);
			base.Controls.Add(clr_button);
			base.Controls.Add(textBox1);
			base.Controls.Add(cancel_button);
			base.Controls.Add(ok_button);
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.Name = "Form4";
			Text = "Form4";
			base.Load += new EventHandler(Form4_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
