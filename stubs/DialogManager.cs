// Stand-in for the native dialog plug-in's DialogManager: it holds the open dialog (message, labels,
// callback) until the player answers it; nothing is shown on a device.
using System;

public class DialogManager
{
	public static DialogManager Instance { get; internal set; }

	string decide = "";
	string cancel = "";
	string close = "";
	internal string open;
	bool select;
	Action<bool> callback;

	public void SetLabel (string decide, string cancel, string close)
	{
		this.decide = decide;
		this.cancel = cancel;
		this.close = close;
	}

	public void ShowSelectDialog (string message, Action<bool> del)
	{
		Show (message, true, del);
	}

	public void ShowSubmitDialog (string message, Action<bool> del)
	{
		Show (message, false, del);
	}

	void Show (string message, bool select, Action<bool> del)
	{
		open = message;
		this.select = select;
		callback = del;
		Console.WriteLine ("dialog: " + State);
	}

	internal string State {
		get { return open + (select ? " [" + decide + "/" + cancel + "]" : " [" + close + "]"); }
	}

	/// <summary>
	/// Closes the dialog with the button chosen; a submit dialog has only its one button.
	/// </summary>
	internal void Answer (bool yes)
	{
		var del = callback;
		open = null;
		callback = null;
		if (del != null) {
			del (yes || !select);
		}
	}
}
