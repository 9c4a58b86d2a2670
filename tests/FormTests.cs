/*
 * Tests the windows through their buttons, text boxes and drag handlers as a user would reach
 * them, starting from a shown Form1 so its Load has created the log window. Modal dialogs block
 * the clicking code, so answer registers timers whose ticks run inside the dialog's own message
 * loop and act on the dialog found in Application.OpenForms. Failures inside those ticks are
 * stored and rethrown in Dispose, after timers and all open forms are disposed, so each test
 * starts with no windows left over.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using _00copy;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
	/// <summary>
	/// Drives the windows as the program joins them: Form1 is shown and its buttons open the rest.
	/// Modal dialogs are answered from a timer that finds them in Application.OpenForms.
	/// </summary>
	public class FormTests : IDisposable
	{
		/// <summary>
		/// Every timer a test creates, so Dispose can stop them all even if the test failed before
		/// a dialog appeared.
		/// </summary>
		private readonly List<Timer> timers = new List<Timer>();

		/// <summary>
		/// Holds only the first exception thrown inside a timer tick; an exception there would not
		/// reach xUnit, so Dispose rethrows it.
		/// </summary>
		private Exception failure;

		public void Dispose()
		{
			timers.ForEach(timer => timer.Dispose());
			// OpenForms is copied first because disposing a form removes it from that collection
			// while it is being walked.
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			{
				form.Dispose();
			}
			if (failure != null)
			{
				throw failure;
			}
		}

		private static Form1 start()
		{
			Form1 main = new Form1();
			main.Show();
			return main;
		}

		private static Form2 open_log()
		{
			// Showing the main window runs its Load, which creates the log window that the button
			// then shows.
			click(start(), "log_button");
			return find<Form2>();
		}

		private static T find<T>() where T : Form
		{
			// Single throws on none or several, which is why Dispose must clear every form between
			// tests.
			return Application.OpenForms.OfType<T>().Single();
		}

		private static void click(Form form, string name)
		{
			((Button)form.Controls[name]).PerformClick();
		}

		private static TextBox box(Form form, string name)
		{
			return (TextBox)form.Controls[name];
		}

		/// <summary>
		/// Answers the next modal dialogs of type T, one action each. An action that throws closes
		/// its dialog, and the test fails with that exception.
		/// </summary>
		private void answer<T>(params Action<T>[] actions) where T : Form
		{
			int next = 0;
			// The dialog just answered can still be visible on the next tick while it closes;
			// skipping it keeps one action from being spent twice on the same dialog.
			T last = null;
			Timer timer = new Timer { Interval = 20 };
			timers.Add(timer);
			timer.Tick += (sender, e) =>
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(form => form.Visible && form != last);
				// Once all actions are used, later dialogs of this type are left alone, so a test
				// must supply one action per dialog it opens.
				if (dialog == null || next == actions.Length)
				{
					return;
				}
				last = dialog;
				try
				{
					actions[next++](dialog);
				}
				catch (Exception ex)
				{
					failure = failure ?? ex;
					// Closing the dialog lets ShowDialog return, so a failing action does not
					// leave the test stuck in the modal loop.
					dialog.Close();
				}
			};
			timer.Start();
		}

		private static DragEventArgs drag(Control target, string handler, IDataObject data)
		{
			// The effect starts as None, so a drag-enter handler that does not set Effect reads
			// back as refused.
			DragEventArgs args = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
			// Calls the protected OnDragDrop or OnDragEnter by reflection, which raises the
			// control's event as a real drag would.
			typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { args });
			return args;
		}

		private static DataObject files(params string[] paths)
		{
			return new DataObject(DataFormats.FileDrop, paths);
		}

		/// <summary>
		/// Runs the real message loop with Application.Run; a timer inside it opens every window
		/// from the main window and then closes that window, which ends the loop and disposes it.
		/// </summary>
		[Fact]
		public void start_opens_each_window_from_the_main_window_and_closing_it_ends_the_program()
		{
			Form1 main = new Form1();
			List<string> opened = new List<string>();
			answer<Form3>(dialog => { opened.Add(dialog.Name); click(dialog, "cancel_button"); });
			answer<Form4>(dialog => { opened.Add(dialog.Name); click(dialog, "cancel_button"); });
			Timer timer = new Timer { Interval = 20 };
			timers.Add(timer);
			timer.Tick += (sender, e) =>
			{
				// Stopped first because ShowDialog pumps messages, and a still-running timer would
				// tick again inside the modal loops and click the buttons a second time.
				timer.Stop();
				click(main, "log_button");
				opened.Add(find<Form2>().Text);
				click(main, "input_button");
				click(main, "list_button");
				main.Close();
			};
			timer.Start();
			Application.Run(main);
			Assert.True(main.IsDisposed);
			// The log is recorded by its title, set from form_text on load; the dialogs by their
			// Name.
			Assert.Equal(new[] { "処理結果", "Form3", "Form4" }, opened);
		}

		[Fact]
		public void log_shows_itself_for_new_text_holds_text_while_paused_and_clears()
		{
			Form1 main = start();
			answer<Form3>(dialog => { box(dialog, "tB_input").Text = "一行目"; click(dialog, "ok_button"); });
			click(main, "input_button");
			Form2 log = find<Form2>();
			TextBox info = box(log, "tB_info");
			Assert.True(log.Visible);
			Assert.Equal("一行目" + Environment.NewLine, info.Text);
			// Pausing turns the button yellow and holds new text back; a second click releases it
			// in order, giving "ab" after the first line.
			click(log, "stop_button");
			Assert.Equal(Color.Yellow, log.Controls["stop_button"].BackColor);
			log.tB_info_add_text("a");
			log.tB_info_add_text("b");
			Assert.Equal("一行目" + Environment.NewLine, info.Text);
			click(log, "stop_button");
			Assert.Equal("一行目" + Environment.NewLine + "ab", info.Text);
			click(log, "clr_button");
			Assert.Equal("", info.Text);
		}

		[Fact]
		public void log_stays_hidden_for_new_text_when_auto_display_is_off()
		{
			Form1 main = start();
			click(main, "log_button");
			Form2 log = find<Form2>();
			// Hidden with auto-display off, so info_add_text must append without showing the
			// window.
			log.Hide();
			log.set_cB_info_disp(false);
			answer<Form3>(dialog => { box(dialog, "tB_input").Text = "x"; click(dialog, "ok_button"); });
			click(main, "input_button");
			Assert.False(log.Visible);
			Assert.Equal("x" + Environment.NewLine, box(log, "tB_info").Text);
		}

		[Fact]
		public void log_size_toggles_between_the_start_size_and_the_large_size()
		{
			Form2 log = open_log();
			// The log window's own original size (Form2.form2_Width_org), not the main window's.
			Size normal = new Size(472, 369);
			Assert.Equal(normal, log.Size);
			click(log, "size_button");
			// 472 × 1.2 = 566.4 and 369 × 1.2 = 442.8, truncated to 566 × 442, with "  ・・" added
			// to the title.
			Assert.Equal(new Size((int)(normal.Width * 1.2), (int)(normal.Height * 1.2)), log.Size);
			Assert.Equal("処理結果  ・・", log.Text);
			click(log, "size_button");
			Assert.Equal(normal, log.Size);
			Assert.Equal("処理結果", log.Text);
		}

		[Fact]
		public void log_size_takes_a_user_resize_as_the_large_size_and_renew_size_keeps_the_mode()
		{
			Form2 log = open_log();
			Size normal = log.Size;
			// A size set by the user counts as the large mode, so the button first returns to the
			// start size and the next click goes back to 500 × 400.
			log.set_form(500, 400);
			click(log, "size_button");
			Assert.Equal(normal, log.Size);
			Assert.Equal("処理結果", log.Text);
			click(log, "size_button");
			Assert.Equal(new Size(500, 400), log.Size);
			log.set_form(520, 410);
			// renew_size keeps the current mode and takes the current size as that mode's size.
			log.renew_size();
			Assert.Equal(new Size(520, 410), log.Size);
			Assert.Equal("処理結果  ・・", log.Text);
			click(log, "size_button");
			log.renew_size();
			Assert.Equal(normal, log.Size);
			Assert.Equal("処理結果", log.Text);
		}

		[Fact]
		public void log_on_top_follows_its_check_box()
		{
			Form2 log = open_log();
			log.set_cB_disp_top(true);
			Assert.True(log.TopMost);
			log.set_cB_disp_top(false);
			Assert.False(log.TopMost);
		}

		[Fact]
		public void path_mode_reads_0_when_none_is_checked_and_ignores_other_values()
		{
			Form2 log = open_log();
			log.set_rB_path(2);
			// 7 names no button, so the earlier choice of 2 must remain.
			log.set_rB_path(7);
			Assert.Equal(2, log.get_rB_path());
			((RadioButton)log.Controls["rB_path2"]).Checked = false;
			Assert.Equal(0, log.get_rB_path());
		}

		[Fact]
		public void log_close_only_hides_it_and_hands_its_size_to_the_main_window()
		{
			Form1 main = start();
			click(main, "log_button");
			Form2 log = find<Form2>();
			log.tB_info_add_text("残る");
			log.set_cB_copy(false);
			log.set_form(480, 360);
			// Closing only hides the window; the same instance comes back with its text and check
			// box state, and the size it had is left in Form1.
			log.Close();
			Assert.False(log.Visible);
			Assert.Equal(480, Form1.form2_Width_end);
			Assert.Equal(360, Form1.form2_Height_end);
			click(main, "log_button");
			Assert.Same(log, find<Form2>());
			Assert.True(log.Visible);
			Assert.Equal("残る", box(log, "tB_info").Text);
			Assert.False(log.is_cB_copy());
		}

		[Fact]
		public void input_dialog_hands_its_text_back_opens_again_while_checked_and_cancel_keeps_the_text()
		{
			Form1 main = start();
			string shown = null;
			int caret = -1;
			string[] labels = null;
			string tip = null;
			bool again_visible = false;
			Point centre = Point.Empty;
			string dropped = null;
			DragDropEffects refused = DragDropEffects.All;
			string reopened = null;
			// Three answers cover two clicks: OK with 再表示 checked reopens the dialog inside the
			// first click, whose cancel ends it, and the second click sees the kept text.
			answer<Form3>(
				dialog =>
				{
					box(dialog, "tB_input").Text = "abc";
					((CheckBox)dialog.Controls["cB_disp"]).Checked = true;
					click(dialog, "ok_button");
				},
				dialog =>
				{
					TextBox input = box(dialog, "tB_input");
					shown = input.Text;
					caret = input.SelectionStart;
					labels = new[] { dialog.Controls["label1"].Text, dialog.Controls["label2"].Text };
					tip = ((ToolTip)typeof(Form3).GetField("toolTip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).GetToolTip(input);
					again_visible = dialog.Controls["cB_disp"].Visible;
					Rectangle screen = Screen.FromControl(dialog).WorkingArea;
					// Distance of the dialog's centre from the working area's centre, which must
					// be within 2 pixels on both axes.
					centre = new Point(dialog.Left + dialog.Width / 2 - screen.Width / 2, dialog.Top + dialog.Height / 2 - screen.Height / 2);
					// Of two dropped files only the first path is taken into the box.
					drag(input, "OnDragDrop", files("/tmp/first", "/tmp/second"));
					dropped = input.Text;
					refused = drag(input, "OnDragEnter", new DataObject(DataFormats.Text, "x")).Effect;
					click(dialog, "cancel_button");
				},
				dialog => { reopened = box(dialog, "tB_input").Text; click(dialog, "cancel_button"); });
			click(main, "input_button");
			click(main, "input_button");
			Assert.Equal("abc", shown);
			Assert.Equal(3, caret);
			Assert.DoesNotContain("label1", labels);
			Assert.DoesNotContain("label2", labels);
			Assert.Equal("ドラッグ＆ドロップ可", tip);
			Assert.True(again_visible);
			Assert.InRange(centre.X, -2, 2);
			Assert.InRange(centre.Y, -2, 2);
			Assert.Equal("/tmp/first", dropped);
			Assert.Equal(DragDropEffects.None, refused);
			Assert.Equal("abc", reopened);
			// Only the first OK adds a line to the log; the two cancels add nothing.
			Assert.Equal("abc" + Environment.NewLine, box(find<Form2>(), "tB_info").Text);
		}

		[Fact]
		public void input_dialog_takes_an_empty_text_on_ok_but_not_on_cancel()
		{
			Form1 main = start();
			string reopened = null;
			answer<Form3>(
				dialog => { box(dialog, "tB_input").Text = "abc"; click(dialog, "ok_button"); },
				dialog => { box(dialog, "tB_input").Text = ""; click(dialog, "ok_button"); },
				dialog => { reopened = box(dialog, "tB_input").Text; click(dialog, "cancel_button"); });
			click(main, "input_button");
			click(main, "input_button");
			click(main, "input_button");
			Assert.Equal("", reopened);
		}

		[Fact]
		public void path_list_editor_opens_by_the_main_window_hands_its_list_back_and_clears()
		{
			Form1 main = start();
			main.Location = new Point(100, 50);
			Point at = Point.Empty;
			string reopened = null;
			string cleared = null;
			string kept = null;
			answer<Form4>(
				dialog =>
				{
					at = dialog.Location;
					drag(box(dialog, "textBox1"), "OnDragDrop", files("/tmp/a", "/tmp/b"));
					click(dialog, "ok_button");
				},
				dialog =>
				{
					reopened = box(dialog, "textBox1").Text;
					// Clearing and then cancelling must not reach Form1, so the third opening
					// still shows the full list.
					click(dialog, "clr_button");
					cleared = box(dialog, "textBox1").Text;
					click(dialog, "cancel_button");
				},
				dialog => { kept = box(dialog, "textBox1").Text; click(dialog, "cancel_button"); });
			click(main, "list_button");
			click(main, "list_button");
			click(main, "list_button");
			string list = "/tmp/a" + Environment.NewLine + "/tmp/b" + Environment.NewLine;
			// The editor opens 100 pixels inside the main window's right edge and 82 below its
			// top: with the window at (100, 50), that is (main.Width, 132).
			Assert.Equal(new Point(100 + main.Width - 100, 50 + 82), at);
			Assert.Equal(list, reopened);
			Assert.Equal("", cleared);
			Assert.Equal(list, kept);
			Assert.Equal(list + Environment.NewLine, box(find<Form2>(), "tB_info").Text);
		}

		[Fact]
		public void path_list_drop_skips_empty_entries_ends_an_open_last_line_and_a_drag_that_is_not_of_files_is_refused()
		{
			// A null owner is enough to build the editor and test its drop handling without a main
			// window.
			using (Form4 form4 = new Form4(null))
			{
				TextBox list = box(form4, "textBox1");
				list.Text = "/tmp/x";
				// Empty entries are dropped, and "/tmp/x" gets a line break before "/tmp/y" is
				// added, so every path ends on its own line.
				drag(list, "OnDragDrop", files("", "/tmp/y", ""));
				Assert.Equal("/tmp/x" + Environment.NewLine + "/tmp/y" + Environment.NewLine, list.Text);
				drag(list, "OnDragDrop", files("/tmp/z"));
				Assert.Equal("/tmp/x" + Environment.NewLine + "/tmp/y" + Environment.NewLine + "/tmp/z" + Environment.NewLine, list.Text);
				Assert.Equal(DragDropEffects.None, drag(list, "OnDragEnter", new DataObject(DataFormats.Text, "x")).Effect);
				Assert.Equal(DragDropEffects.All, drag(list, "OnDragEnter", files("/tmp/y")).Effect);
			}
		}
	}
}
