using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Drives windows from a test: the steps run one a timer tick inside whatever message loop is
/// running (a modal dialog's, a message box's, or this helper's own), so a test can answer the
/// dialogs that the program opens.
/// </summary>
static class Ui
{
	/// <summary>
	/// Calls start (e.g. a ShowDialog), then pumps messages until every step has run. A failing step,
	/// or 30 seconds, closes every open window; the failure is thrown afterwards.
	/// </summary>
	internal static void Run(Action start, params Action[] steps)
	{
		Exception failure = null;
		int next = 0;
		DateTime deadline = DateTime.Now.AddSeconds(30);
		WindowsFormsSynchronizationContext context = new WindowsFormsSynchronizationContext();
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		timer.Interval = 100;
		bool pending = false;
		timer.Tick += delegate
		{
			if (failure != null || DateTime.Now > deadline)
			{
				CloseAll();
			}
			else if (next < steps.Length && !pending)
			{
				// Posted rather than run in the tick: a step that opens a modal window would keep
				// the timer busy, and no later step could answer it.
				pending = true;
				int current = next;
				context.Post(delegate
				{
					pending = false;
					next = current + 1;
					try
					{
						steps[current]();
					}
					catch (NotYet)
					{
						next = current;
					}
					catch (Exception ex)
					{
						failure = failure ?? ex;
					}
				}, null);
			}
		};
		timer.Start();
		try
		{
			start();
			while (next < steps.Length && failure == null && DateTime.Now < deadline)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}
		finally
		{
			timer.Dispose();
		}
		if (failure != null)
		{
			throw new Exception("A step failed", failure);
		}
		if (next < steps.Length)
		{
			throw new TimeoutException("Steps left: " + (steps.Length - next));
		}
	}

	/// <summary>
	/// Inside a step: retries that step on the next tick until the condition holds.
	/// </summary>
	internal static void Wait(bool condition)
	{
		if (!condition)
		{
			throw new NotYet();
		}
	}

	sealed class NotYet : Exception
	{
	}

	/// <summary>
	/// Answers the open message box (or any top dialog of the given type name) with a result.
	/// </summary>
	internal static string Answer(DialogResult result, string typeName = "MessageBoxForm")
	{
		foreach (Form form in Forms())
		{
			if (form.GetType().Name == typeName && form.Visible)
			{
				string text = MessageText(form);
				form.DialogResult = result;
				return text;
			}
		}
		throw new InvalidOperationException("No open " + typeName);
	}

	internal static List<Form> Forms()
	{
		List<Form> forms = new List<Form>();
		foreach (Form form in Application.OpenForms)
		{
			forms.Add(form);
		}
		return forms;
	}

	internal static void CloseAll()
	{
		foreach (Form form in Forms())
		{
			form.DialogResult = DialogResult.Abort;
			form.Close();
		}
	}

	internal static T Field<T>(object owner, string name)
	{
		for (Type type = owner.GetType(); type != null; type = type.BaseType)
		{
			FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (field != null)
			{
				return (T)field.GetValue(owner);
			}
		}
		throw new MissingFieldException(owner.GetType().Name, name);
	}

	internal static object Call(object owner, string name, params object[] args)
	{
		for (Type type = owner.GetType(); type != null; type = type.BaseType)
		{
			foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				if (method.Name == name && method.GetParameters().Length == args.Length)
				{
					return method.Invoke(owner, args);
				}
			}
		}
		throw new MissingMethodException(owner.GetType().Name, name);
	}

	internal static void Click(object owner, string buttonField)
	{
		Field<Button>(owner, buttonField).PerformClick();
	}

	static string MessageText(Form form)
	{
		foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
		{
			if (field.Name == "msgbox_text")
			{
				return (string)field.GetValue(form);
			}
		}
		return form.Text;
	}
}
