using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace NavisionIDE.Tests
{
	/// <summary>
	/// Drives the program's windows the way a user does: answers the next modal window that opens,
	/// and reaches the main window's private handlers and fields.
	/// </summary>
	public static class Ui
	{
		private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>
		/// Runs answer on the next open form that satisfies match, from inside its modal loop; the
		/// answer closes it (sets DialogResult, clicks a button). Gives up after ten seconds.
		/// </summary>
		public static void OnNextForm(Func<Form, bool> match, Action<Form> answer)
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			DateTime until = DateTime.Now.AddSeconds(10);
			timer.Tick += delegate
			{
				Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));
				if (form != null || DateTime.Now > until)
				{
					timer.Stop();
					timer.Dispose();
					if (form != null)
					{
						answer(form);
					}
				}
			};
			timer.Start();
		}

		/// <summary>
		/// Answers the next form of type T.
		/// </summary>
		public static void OnNext<T>(Action<T> answer) where T : Form
		{
			OnNextForm(f => f is T, f => answer((T)f));
		}

		/// <summary>
		/// Clicks the button whose text (without '&amp;') is buttonText on the next message box, and
		/// returns a function that tells the text the box showed.
		/// </summary>
		public static Func<string> AnswerMessageBox(string buttonText)
		{
			string shown = null;
			OnNextForm(f => f.GetType().Name == "MessageBoxForm", f =>
			{
				shown = (string)Get(f, "msgbox_text");
				Find<Button>(f, b => b.Text.Replace("&", "") == buttonText).PerformClick();
			});
			return () => shown;
		}

		/// <summary>
		/// The first control of type T under parent that satisfies match.
		/// </summary>
		public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				T hit = c as T;
				if (hit != null && match(hit))
				{
					return hit;
				}
				hit = Find(c, match);
				if (hit != null)
				{
					return hit;
				}
			}
			return null;
		}

		public static object Call(object target, string method, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethods(Any).First(x => x.Name == method && x.GetParameters().Length == args.Length);
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		public static object Get(object target, string field)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(field, Any);
				if (f != null)
				{
					return f.GetValue(target);
				}
			}
			throw new MissingFieldException(target.GetType().Name, field);
		}

		/// <summary>
		/// Lets queued window messages, timers and paints run.
		/// </summary>
		public static void Pump()
		{
			for (int i = 0; i < 5; i++)
			{
				Application.DoEvents();
			}
		}
	}
}
