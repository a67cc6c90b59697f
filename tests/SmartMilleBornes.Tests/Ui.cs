using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmartMilleBornes.Tests
{
	/// <summary>
	/// Reaches the forms' designer fields and handlers, and answers their modal dialogs.
	/// </summary>
	static class Ui
	{
		public static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		public static string Text(object form, string label)
		{
			return Field<Control>(form, label).Text;
		}

		public static void Press(Form form, Keys key)
		{
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(form, new object[] { new KeyEventArgs(key) });
		}

		public static void Click(Form form, int item)
		{
			form.Menu.MenuItems[item].PerformClick();
		}

		/// <summary>
		/// Runs open, and check on the dialog of type T once its modal loop shows it; check must
		/// close it. What check throws is thrown here.
		/// </summary>
		public static void Modal<T>(Action open, Action<T> check) where T : Form
		{
			Exception failure = null;
			bool shown = false;
			Timer timer = new Timer();
			timer.Interval = 10;
			timer.Tick += delegate
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (dialog == null)
					return;
				timer.Stop();
				shown = true;
				try
				{
					check(dialog);
				}
				catch (Exception e)
				{
					failure = e;
					dialog.Dispose();
				}
			};
			timer.Start();
			open();
			timer.Dispose();
			if (failure != null)
				ExceptionDispatchInfo.Capture(failure).Throw();
			Assert.True(shown, typeof(T).Name + " was not shown");
		}
	}
}
