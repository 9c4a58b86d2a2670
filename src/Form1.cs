/*
 * Hosts the main window, whose three buttons open the log window, a string input dialog and a path
 * list editor. The log window is created once on load and reused; the other two dialogs are built
 * per click and disposed when they close. Text a dialog hands back on OK is stored here, prefilled
 * on the next opening, and appended to the log through info_add_text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace _00copy
{
	/// <summary>
	/// Main window. Owns the one log window and opens the input dialog and the path list editor;
	/// what they hand back is kept here and appended to the log.
	/// </summary>
	public class Form1 : Form
	{
		public static int form1_width_org = 0;

		public static int form1_Height_org = 0;

		public static int form1_Width_start = 0;

		public static int form1_Height_start = 0;

		/// <summary>
		/// Stays 0 until the log window is closed, which writes its size here.
		/// </summary>
		public static int form2_Width_end = 0;

		public static int form2_Height_end = 0;

		/// <summary>
		/// The log window's large size.
		/// </summary>
		public static int form2_Width2 = 0;

		public static int form2_Height2 = 0;

		private Form2 form2;

		private string input_str = "";

		private string path_list = "";

		private Button log_button;

		private Button input_button;

		private Button list_button;

		public Form1()
		{
			InitializeComponent();
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			form1_width_org = base.Width;
			form1_Height_org = base.Height;
			form1_Width_start = base.Width;
			form1_Height_start = base.Height;
			// form2 stays null until Load runs, so info_add_text and the log button depend on the
			// window having been shown first.
			form2 = new Form2(this);
			form2.form_text = "処理結果";
			form2.reset_form();
		}

		private void info_add_text(string str)
		{
			if (form2.is_cB_info_disp())
			{
				form2.Show();
			}
			// The text is appended even when auto-display is off and the log stays hidden, so it
			// is there when the log is next opened.
			form2.tB_info_add_text(str);
		}

		private void log_button_Click(object sender, EventArgs e)
		{
			form2.Show();
			form2.Activate();
		}

		/// <summary>
		/// Cancel keeps the stored text. While 再表示 is checked the dialog opens again after OK,
		/// with the box still checked.
		/// </summary>
		private void input_button_Click(object sender, EventArgs e)
		{
			bool again = false;
			do
			{
				using (Form3 form3 = new Form3())
				{
					form3.set_text(input_str);
					form3.set_label(1, "文字列を入力してください");
					form3.set_label(2, "ファイルをドロップするとパスが入ります");
					form3.set_tooltip(1);
					form3.set_cb_disp_stat(again);
					form3.ShowDialog();
					// A null text means the dialog was cancelled: returning here leaves input_str
					// unchanged and ends any reopening, while an empty string from OK is still
					// stored.
					if (form3.input_text == null)
					{
						return;
					}
					input_str = form3.input_text;
					info_add_text(input_str + Environment.NewLine);
					again = form3.get_cb_disp_stat();
				}
			}
			while (again);
		}

		private void list_button_Click(object sender, EventArgs e)
		{
			using (Form4 form4 = new Form4(this))
			{
				form4.set_text(path_list);
				form4.ShowDialog();
				if (form4.input_text != null)
				{
					path_list = form4.input_text;
					// A list built from drops already ends with a line break, so the log gets a
					// blank line after it.
					info_add_text(path_list + Environment.NewLine);
				}
			}
		}

		private void InitializeComponent()
		{
			log_button = new Button();
			input_button = new Button();
			list_button = new Button();
			SuspendLayout();
			log_button.Location = new Point(8, 8);
			log_button.Name = "log_button";
			log_button.Size = new Size(120, 23);
			log_button.TabIndex = 10;
			log_button.Text = "ログ表示";
			log_button.UseVisualStyleBackColor = true;
			log_button.Click += new EventHandler(log_button_Click);
			input_button.Location = new Point(8, 40);
			input_button.Name = "input_button";
			input_button.Size = new Size(120, 23);
			input_button.TabIndex = 20;
			input_button.Text = "文字列入力";
			input_button.UseVisualStyleBackColor = true;
			input_button.Click += new EventHandler(input_button_Click);
			list_button.Location = new Point(8, 72);
			list_button.Name = "list_button";
			list_button.Size = new Size(120, 23);
			list_button.TabIndex = 30;
			list_button.Text = "パスリスト編集";
			list_button.UseVisualStyleBackColor = true;
			list_button.Click += new EventHandler(list_button_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(456, 330);
			base.Controls.Add(log_button);
			base.Controls.Add(input_button);
			base.Controls.Add(list_button);
			base.Name = "Form1";
			Text = "メイン";
			base.Load += new EventHandler(Form1_Load);
			ResumeLayout(false);
		}
	}
}
