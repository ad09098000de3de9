/*
 * Keeps its own linear undo history of text and selection in place of the TextBox's built-in undo.
 * Every TextChanged appends a snapshot, and Ctrl+Z and Ctrl+Y move a cursor back and forth through
 * the list, writing the stored text back. A flag set before each restore makes the next change
 * notification be skipped, so a restore does not record itself. Editing after an undo drops the
 * snapshots beyond the cursor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

public sealed class UndoableTextBox : TextBox {

	private IContainer components;

	/// <summary>
	/// Entries 0 through lastIndex are valid, and currentIndex points at the state on screen; entry
	/// 0 holds empty text until ResetHistory replaces it.
	/// </summary>
	private TextSnapshot[] history;

	private int lastIndex;

	private int currentIndex;

	private bool isRestoring;

	private bool hasUndo;

	private bool hasRedo;

	private string initialText;

	public UndoableTextBox() {

		InitializeComponent();

		HideSelection = false;

		ContextMenuStrip = new ContextMenuStrip();

		isRestoring = false;

		hasUndo = false;
		hasRedo = false;

		history = new TextSnapshot[] { new TextSnapshot(0, 0, string.Empty) };

		this.currentIndex = 0;
		this.lastIndex = 0;

		this.TextChanged += new EventHandler(OnTextChangedRecord);
	}

	protected override void Dispose(bool disposing) {
		if(disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
	}

	private void OnTextChangedRecord(object sender, EventArgs e) {
		RecordSnapshot();
	}

	protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {

		// Ctrl+Z and Ctrl+Y are consumed even when the box is read-only or disabled, so the base
		// TextBox never receives them; extra modifiers such as Shift still match.
		if((keyData & Keys.Control) == Keys.Control && (keyData & Keys.KeyCode) == Keys.Z) {

			if(!ReadOnly && Enabled) {
				Undo();
			}
			return true;
		}

		if((keyData & Keys.Control) == Keys.Control && (keyData & Keys.KeyCode) == Keys.Y) {

			if(!ReadOnly && Enabled) {
				Redo();
			}
			return true;
		}

		return base.ProcessCmdKey(ref msg, keyData);
	}

	internal bool HasUndo() {

		hasUndo = false;

		if (0 < this.currentIndex) {
			hasUndo = true;
		}

		return hasUndo;
	}

	internal bool HasRedo() {

		hasRedo = false;

		if (this.currentIndex < this.lastIndex) {
			hasRedo = true;
		}

		return hasRedo;
	}

	internal string GetInitialText() {
		return initialText;
	}

	/// <summary>
	/// Leaves Text untouched and discards all undo and redo steps, keeping a single baseline with
	/// the caret at 0.
	/// </summary>
	internal void ResetHistory(string text) {

		initialText = text;

		history = new TextSnapshot[] { new TextSnapshot(0, 0, initialText) };

		currentIndex = 0;
		lastIndex = 0;
	}

	internal new void Undo() {

		if(!HasUndo()) {
			return;
		}

		// Set before Text is assigned, so that RecordSnapshot ignores the TextChanged this
		// assignment raises.
		isRestoring = true;
		currentIndex--;

		int index = currentIndex;

		Text = history[index].SnapshotText;
		SelectionStart = history[index].SelectionStart;
		SelectionLength = history[index].SelectionLength;

		ScrollToCaret();
	}

	internal void Redo() {

		if(!HasRedo()) {
			return;
		}

		isRestoring = true;
		currentIndex++;

		int index = currentIndex;

		Text = history[index].SnapshotText;
		SelectionStart = history[index].SelectionStart;
		SelectionLength = history[index].SelectionLength;

		ScrollToCaret();
	}

	private void RecordSnapshot() {

		if(isRestoring) {
			isRestoring = false;
			return;
		}

		// With history [A,B,C] after one undo (currentIndex 1), typing D copies A and B, appends
		// D, and leaves currentIndex and lastIndex at 2, so C can no longer be redone.
		var snapshots = new ArrayList();

		int index;
		for(index = 0; index <= currentIndex; index++) {
			snapshots.Add(history[index]);
		}

		currentIndex++;

		var snapshot = new TextSnapshot();

		snapshot.SelectionLength = SelectionLength;
		snapshot.SelectionStart = SelectionStart;
		snapshot.SnapshotText = Text;

		snapshots.Add(snapshot);

		history = (TextSnapshot[])(snapshots.ToArray(typeof(TextSnapshot)));

		lastIndex = currentIndex;
	}

	private sealed class TextSnapshot {

		internal int SelectionLength;

		internal int SelectionStart;

		internal string SnapshotText;

		internal TextSnapshot() {
			SelectionLength = 0;
			SelectionStart = 0;
			SnapshotText = string.Empty;
		}

		internal TextSnapshot(int selectionLength, int selectionStart, string snapshotText) {
			SelectionLength = selectionLength;
			SelectionStart = selectionStart;
			SnapshotText = snapshotText;
		}
	}
}
