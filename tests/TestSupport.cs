using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Talterex.WinForms.Controls.ShortcutBarBase;
using Xunit;

// WinForms, the registry and ThemeManager are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Talterex.Tests
{
	static class TestSupport
	{
		/// <summary>
		/// The folder of the repository that holds the given part.
		/// </summary>
		public static string RepoFolder(string part)
		{
			for (string dir = AppDomain.CurrentDomain.BaseDirectory; dir != null; dir = Path.GetDirectoryName(dir))
			{
				if (Directory.Exists(Path.Combine(dir, part)))
					return Path.Combine(dir, part);
			}
			throw new DirectoryNotFoundException(part);
		}

		public static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}

		/// <summary>
		/// Sends a mouse event to a control's own handler, as a real mouse would.
		/// </summary>
		public static void Mouse(Control control, string handler, Point point)
		{
			typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0) });
		}

		public static void Click(Control control, Point point)
		{
			Mouse(control, "OnMouseDown", point);
			Mouse(control, "OnMouseUp", point);
		}

		public static void DragGripper(ShortcutBar bar, int dy)
		{
			Point start = Center(bar.GripperBounds);
			Mouse(bar, "OnMouseDown", start);
			Mouse(bar, "OnMouseMove", new Point(start.X, start.Y + dy));
			Mouse(bar, "OnMouseUp", new Point(start.X, start.Y + dy));
		}

		public static Point Center(Rectangle rect)
		{
			return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
		}

		/// <summary>
		/// Hands the next shown form of type T to <paramref name="use"/>, then closes it.
		/// </summary>
		public static void WhenShown<T>(Action<T> use) where T : Form
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form is T && form.Visible)
					{
						timer.Stop();
						timer.Dispose();
						use((T)form);
						form.Close();
						return;
					}
				}
			};
			timer.Start();
		}

		/// <summary>
		/// Runs a console program's Main and returns what it printed.
		/// </summary>
		public static string Run(Action main)
		{
			TextWriter output = Console.Out, error = Console.Error;
			TextReader input = Console.In;
			StringWriter writer = new StringWriter();
			Console.SetOut(writer);
			Console.SetError(writer);
			Console.SetIn(new StringReader("\n"));
			try
			{
				main();
			}
			finally
			{
				Console.SetOut(output);
				Console.SetError(error);
				Console.SetIn(input);
			}
			return writer.ToString();
		}
	}
}
