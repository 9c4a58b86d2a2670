/*
 * Shows a log window whose text box receives text through tB_info_add_text and can be paused,
 * cleared, switched between two sizes and kept on top. While paused, text is buffered in
 * log_dsp_str and appended in one piece when display resumes. The two window sizes are the start
 * size captured on Load and an enlarged size kept in Form1's static fields, which change_size,
 * renew_size and reset_form all read and write. Closing only hides the window. The is_/set_/get_
 * methods let other code read and set the display options.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace _00copy
{
	public class Form2 : Form
	{
		/// <summary>
		/// Static, so it is shared by every Form2 instance; true means the window is in its start
		/// size and the title has no suffix.
		/// </summary>
		private static bool size_nomal = true;

		private static Form1 form1;

		/// <summary>
		/// Replaced by the real size in Form2_Load; reset_form returns to this size.
		/// </summary>
		public static int form2_Width_org = 472;

		public static int form2_Height_org = 369;

		/// <summary>
		/// The start size that change_size shrinks back to; set on Load and again by reset_form.
		/// </summary>
		public int form2_Width_start = 0;

		public int form2_Height_start = 0;

		public string form_text = "";

		/// <summary>
		/// Holds text that arrives while scroll_lock is true.
		/// </summary>
		private string log_dsp_str = "";

		private const double ENLARGE = 1.2;

		private bool scroll_lock = false;

		private IContainer components;

		private Button clr_button;

		private CheckBox cB_nocopy;

		private ToolTip toolTip1;

		private CheckBox cB_copy;

		private TextBox tB_info;

		private CheckBox cB_info_disp;

		private Button size_button;

		private CheckBox cB_without;

		private CheckBox cB_within;

		private RadioButton rB_path0;

		private RadioButton rB_path1;

		private RadioButton rB_path2;

		private CheckBox cB_disp_top;

		private Label label1;

		private Button stop_button;

		public Form2(Form1 fm1)
		{
			InitializeComponent();
			form1 = fm1;
		}

		private void Form2_Load(object sender, EventArgs e)
		{
			form2_Width_org = base.Width;
			form2_Height_org = base.Height;
			form2_Width_start = base.Width;
			form2_Height_start = base.Height;
		}

		private void Form2_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancelling the close and hiding keeps this instance and its log text so it can be
			// shown again. The size at close is handed to Form1.
			e.Cancel = true;
			Hide();
			Form1.form2_Width_end = base.Width;
			Form1.form2_Height_end = base.Height;
		}

		public void set_form(int width, int height)
		{
			base.Size = new Size(width, height);
		}

		public void reset_form()
		{
			base.Size = new Size(form2_Width_org, form2_Height_org);
			form2_Width_start = base.Width;
			form2_Height_start = base.Height;
			size_nomal = true;
			base.Text = form_text;
			// The enlarged size is reset to 1.2 times the original, truncated by the cast: 472×369
			// gives 566×442.
			Form1.form2_Width2 = (int)(form2_Width_org * ENLARGE);
			Form1.form2_Height2 = (int)(form2_Height_org * ENLARGE);
		}

		public void renew_size()
		{
			// Two toggles keep the visible size. At the start size it grows and then returns. At
			// any other size the first call saves that size as the enlarged size and the second
			// restores it in enlarged mode.
			change_size();
			change_size();
		}

		private void change_size()
		{
			if (size_nomal)
			{
				// A user resize away from the start size counts as a new enlarged size: it is
				// saved and the window shrinks back to start.
				if (form2_Width_start != base.Width || form2_Height_start != base.Height)
				{
					Form1.form2_Width2 = base.Width;
					Form1.form2_Height2 = base.Height;
					base.Width = form2_Width_start;
					base.Height = form2_Height_start;
					size_nomal = true;
					base.Text = form_text;
				}
				else
				{
					base.Width = Form1.form2_Width2;
					base.Height = Form1.form2_Height2;
					size_nomal = false;
					// The suffix marks the enlarged mode in the title.
					base.Text = form_text + "  ・・";
				}
			}
			else
			{
				// The enlarged size is saved before shrinking, so a resize made while enlarged is
				// kept for the next toggle.
				Form1.form2_Width2 = base.Width;
				Form1.form2_Height2 = base.Height;
				base.Width = form2_Width_start;
				base.Height = form2_Height_start;
				size_nomal = true;
				base.Text = form_text;
			}
		}

		public void tB_info_add_text(string str)
		{
			// While paused, text goes to the buffer, so the visible text and its scroll position
			// stay still.
			if (!scroll_lock)
			{
				tB_info.AppendText(str);
			}
			else
			{
				log_dsp_str += str;
			}
		}

		private void stop_button_Click(object sender, EventArgs e)
		{
			if (!scroll_lock)
			{
				// The first click pauses and marks the button yellow. The next click appends
				// everything buffered, in arrival order, and empties the buffer.
				scroll_lock = true;
				this.stop_button.BackColor = Color.Yellow;
				return;
			}
			scroll_lock = false;
			tB_info.AppendText(log_dsp_str);
			log_dsp_str = "";
			this.stop_button.BackColor = Color.White;
		}

		public bool is_cB_copy()
		{
			return cB_copy.Checked;
		}

		public void set_cB_copy(bool sw)
		{
			cB_copy.Checked = sw;
		}

		public bool is_cB_nocopy()
		{
			return cB_nocopy.Checked;
		}

		public void set_cB_nocopy(bool sw)
		{
			cB_nocopy.Checked = sw;
		}

		public bool is_cB_without()
		{
			return cB_without.Checked;
		}

		public void set_cB_without(bool sw)
		{
			cB_without.Checked = sw;
		}

		public bool is_cB_within()
		{
			return cB_within.Checked;
		}

		public void set_cB_within(bool sw)
		{
			cB_within.Checked = sw;
		}

		public bool is_cB_info_disp()
		{
			return cB_info_disp.Checked;
		}

		public void set_cB_info_disp(bool sw)
		{
			cB_info_disp.Checked = sw;
		}

		public bool is_cB_disp_top()
		{
			return cB_disp_top.Checked;
		}

		public void set_cB_disp_top(bool sw)
		{
			cB_disp_top.Checked = sw;
		}

		public int get_rB_path()
		{
			if (rB_path0.Checked)
			{
				return 0;
			}
			if (rB_path1.Checked)
			{
				return 1;
			}
			if (rB_path2.Checked)
			{
				return 2;
			}
			// With no path button checked, 0 is returned.
			return 0;
		}

		public void set_rB_path(int no)
		{
			// Values other than 0, 1 or 2 leave the selection unchanged.
			if (no == 0)
			{
				rB_path0.Checked = true;
			}
			if (no == 1)
			{
				rB_path1.Checked = true;
			}
			if (no == 2)
			{
				rB_path2.Checked = true;
			}
		}

		private void clr_button_Click(object sender, EventArgs e)
		{
			tB_info.Clear();
		}

		private void size_button_Click(object sender, EventArgs e)
		{
			change_size();
		}

		private void cB_disp_top_CheckedChanged(object sender, EventArgs e)
		{
			base.TopMost = cB_disp_top.Checked;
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Form2));
			clr_button = new Button();
			cB_nocopy = new CheckBox();
			cB_copy = new CheckBox();
			tB_info = new TextBox();
			toolTip1 = new ToolTip(components);
			cB_info_disp = new CheckBox();
			cB_without = new CheckBox();
			size_button = new Button();
			cB_within = new CheckBox();
			cB_disp_top = new CheckBox();
			stop_button = new Button();
			rB_path0 = new RadioButton();
			rB_path1 = new RadioButton();
			rB_path2 = new RadioButton();
			label1 = new Label();
			SuspendLayout();
			clr_button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			clr_button.Location = new Point(288, 4);
			clr_button.Name = "clr_button";
			clr_button.Size = new Size(75, 23);
			clr_button.TabIndex = 16;
			clr_button.Text = "クリア";
			clr_button.UseVisualStyleBackColor = true;
			clr_button.Click += new EventHandler(clr_button_Click);
			cB_nocopy.AutoSize = true;
			cB_nocopy.Location = new Point(312, 32);
			cB_nocopy.Name = "cB_nocopy";
			cB_nocopy.Size = new Size(36, 16);
			cB_nocopy.TabIndex = 42;
			cB_nocopy.Text = "×";
			toolTip1.SetToolTip(cB_nocopy, "処理しなかったものを表示");
			cB_nocopy.UseVisualStyleBackColor = true;
			cB_copy.AutoSize = true;
			cB_copy.Checked = true;
			cB_copy.CheckState = CheckState.Checked;
			cB_copy.Location = new Point(280, 32);
			cB_copy.Name = "cB_copy";
			cB_copy.Size = new Size(36, 16);
			cB_copy.TabIndex = 40;
			cB_copy.Text = "◎";
			toolTip1.SetToolTip(cB_copy, "処理したものを表示");
			cB_copy.UseVisualStyleBackColor = true;
			tB_info.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			tB_info.Location = new Point(8, 56);
			tB_info.Multiline = true;
			tB_info.Name = "tB_info";
			tB_info.ScrollBars = ScrollBars.Both;
			tB_info.Size = new Size(441, 266);
			tB_info.TabIndex = 50;
			tB_info.WordWrap = false;
			cB_info_disp.AutoSize = true;
			cB_info_disp.Checked = true;
			cB_info_disp.CheckState = CheckState.Checked;
			cB_info_disp.Location = new Point(88, 8);
			cB_info_disp.Name = "cB_info_disp";
			cB_info_disp.Size = new Size(72, 16);
			cB_info_disp.TabIndex = 12;
			cB_info_disp.Text = "自動表示";
			toolTip1.SetToolTip(cB_info_disp, "必要に応じてこのウインドウが表示されるのを許可します");
			cB_info_disp.UseVisualStyleBackColor = true;
			cB_without.AutoSize = true;
			cB_without.Location = new Point(344, 32);
			cB_without.Name = "cB_without";
			cB_without.Size = new Size(60, 16);
			cB_without.TabIndex = 44;
			cB_without.Text = "対象外";
			toolTip1.SetToolTip(cB_without, "対象外を表示");
			cB_without.UseVisualStyleBackColor = true;
			size_button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			size_button.Location = new Point(368, 4);
			size_button.Name = "size_button";
			size_button.Size = new Size(75, 23);
			size_button.TabIndex = 18;
			size_button.Text = "サイズ変更";
			toolTip1.SetToolTip(size_button, "ウインドウの大小切換");
			size_button.UseVisualStyleBackColor = true;
			size_button.Click += new EventHandler(size_button_Click);
			cB_within.AutoSize = true;
			cB_within.Location = new Point(400, 32);
			cB_within.Name = "cB_within";
			cB_within.Size = new Size(48, 16);
			cB_within.TabIndex = 46;
			cB_within.Text = "対象";
			toolTip1.SetToolTip(cB_within, "対象を表示");
			cB_within.UseVisualStyleBackColor = true;
			cB_disp_top.AutoSize = true;
			cB_disp_top.Location = new Point(8, 8);
			cB_disp_top.Name = "cB_disp_top";
			cB_disp_top.Size = new Size(72, 16);
			cB_disp_top.TabIndex = 10;
			cB_disp_top.Text = "前面表示";
			toolTip1.SetToolTip(cB_disp_top, "フォームを常に手前に表示");
			cB_disp_top.UseVisualStyleBackColor = true;
			cB_disp_top.CheckedChanged += new EventHandler(cB_disp_top_CheckedChanged);
			stop_button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			stop_button.Location = new Point(200, 4);
			stop_button.Name = "stop_button";
			stop_button.Size = new Size(75, 23);
			stop_button.TabIndex = 15;
			stop_button.Text = "一時停止";
			toolTip1.SetToolTip(stop_button, "表示を一時停止できます");
			stop_button.UseVisualStyleBackColor = true;
			stop_button.Click += new EventHandler(stop_button_Click);
			rB_path0.AutoSize = true;
			rB_path0.Checked = true;
			rB_path0.Location = new Point(88, 32);
			rB_path0.Name = "rB_path0";
			rB_path0.Size = new Size(60, 16);
			rB_path0.TabIndex = 30;
			rB_path0.TabStop = true;
			rB_path0.Text = "フルパス";
			rB_path0.UseVisualStyleBackColor = true;
			rB_path1.AutoSize = true;
			rB_path1.Location = new Point(144, 32);
			rB_path1.Name = "rB_path1";
			rB_path1.Size = new Size(69, 16);
			rB_path1.TabIndex = 31;
			rB_path1.Text = "コピーパス";
			rB_path1.UseVisualStyleBackColor = true;
			rB_path2.AutoSize = true;
			rB_path2.Location = new Point(208, 32);
			rB_path2.Name = "rB_path2";
			rB_path2.Size = new Size(69, 16);
			rB_path2.TabIndex = 32;
			rB_path2.Text = "ファイル名";
			rB_path2.UseVisualStyleBackColor = true;
			label1.AutoSize = true;
			label1.Location = new Point(8, 32);
			label1.Name = "label1";
			label1.Size = new Size(77, 12);
			label1.TabIndex = 97;
			label1.Text = "表示内容設定";
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(456, 330);
			base.Controls.Add(stop_button);
			base.Controls.Add(label1);
			base.Controls.Add(cB_disp_top);
			base.Controls.Add(rB_path2);
			base.Controls.Add(rB_path1);
			base.Controls.Add(rB_path0);
			base.Controls.Add(cB_within);
			base.Controls.Add(cB_without);
			base.Controls.Add(size_button);
			base.Controls.Add(clr_button);
			base.Controls.Add(cB_nocopy);
			base.Controls.Add(cB_copy);
			base.Controls.Add(tB_info);
			base.Controls.Add(cB_info_disp);
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MinimizeBox = false;
			base.Name = "Form2";
			Text = "Form2";
			base.FormClosing += new FormClosingEventHandler(Form2_FormClosing);
			base.Load += new EventHandler(Form2_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
