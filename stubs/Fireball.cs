// Stand-in for the Fireball code editor library, written from this program's calls alone. The
// editor is a small owner-drawn control that shows a document of rows in a monospaced font and
// lets the user edit it; there is no syntax highlighting. (A RichTextBox cannot be used: under
// Mono it does not draw background colours, and the rows' BackColor must show.)

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Fireball.Syntax;
using Fireball.Windows.Forms.CodeEditor;

namespace Fireball.Windows
{
    /// <summary>Handler of <see cref="Forms.CodeEditorControl.RenderRow"/>.</summary>
    public delegate void RowPaintEventHandler(object sender, RowPaintEventArgs e);
}

namespace Fireball.Windows.Forms
{
    /// <summary>
    /// A code editor over a <see cref="SyntaxDocument"/>. The document holds the text; the control
    /// draws its rows and writes the user's edits into it. Control.Text is not the document text
    /// and is never shown.
    /// </summary>
    public class CodeEditorControl : Control
    {
        private const int TextMargin = 4;
        private const TextFormatFlags DrawFlags = TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding | TextFormatFlags.SingleLine;

        private readonly VScrollBar vScroll = new VScrollBar();
        private readonly HScrollBar hScroll = new HScrollBar();
        private readonly Caret caret;
        private SyntaxDocument document;
        private string fontName = "Courier New";
        private float fontSize = 10;
        private Font editorFont;
        private float charWidth;
        private int rowHeight;
        private int tabSize = 4;
        private bool readOnly;
        // The caret and the other end of the selection, as row and column in the document.
        private int caretRow, caretColumn, anchorRow, anchorColumn;
        // True while the rows are drawn: row colour changes made by RenderRow handlers must not
        // ask for another paint.
        private bool painting;
        private bool mouseSelecting;
        // True when rows were set or inserted from code since the scroll bars were last sized.
        private bool scrollBarsStale;

        public CodeEditorControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            ForeColor = SystemColors.WindowText;
            Cursor = Cursors.IBeam;
            caret = new Caret(this);
            vScroll.Dock = DockStyle.Right;
            hScroll.Dock = DockStyle.Bottom;
            foreach (ScrollBar bar in new ScrollBar[] { vScroll, hScroll })
            {
                bar.TabStop = false;
                bar.Cursor = Cursors.Default;
                bar.ValueChanged += delegate { Invalidate(); };
                Controls.Add(bar);
            }
            SetFont();
            Document = new SyntaxDocument(null);
        }

        /// <summary>
        /// Raised for each row as it is drawn (so on Refresh and after Invalidate, for the rows in
        /// view). A handler's change of <see cref="Row.BackColor"/> shows on that row.
        /// </summary>
        public event RowPaintEventHandler RenderRow;

        /// <summary>The document shown. A new control has its own empty document.</summary>
        public SyntaxDocument Document
        {
            get { return document; }
            set
            {
                if (document != null)
                {
                    document.Owner = null;
                }
                document = value;
                document.Owner = this;
                DocumentReplaced();
            }
        }

        public Caret Caret
        {
            get { return caret; }
        }

        /// <summary>Blocks typing only; the document can still be changed from code.</summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        /// <summary>The editor font. A font that is missing or not monospaced is replaced by a monospaced one.</summary>
        public string FontName
        {
            get { return fontName; }
            set { fontName = value; SetFont(); }
        }

        public float FontSize
        {
            get { return fontSize; }
            set { fontSize = value; SetFont(); }
        }

        /// <summary>Columns between tab stops.</summary>
        public int TabSize
        {
            get { return tabSize; }
            set { tabSize = value; Invalidate(); }
        }

        public Color BreakPointBackColor { get; set; } = Color.DarkRed;
        public Color BreakPointForeColor { get; set; } = Color.White;

        public ActiveView ActiveView { get; set; }
        public Point? AutoListPosition { get; set; }
        public string AutoListSelectedText { get; set; }
        public bool AutoListVisible { get; set; }
        public bool CopyAsRTF { get; set; }
        public int InfoTipCount { get; set; }
        public Point? InfoTipPosition { get; set; }
        public int InfoTipSelectedIndex { get; set; }
        public bool InfoTipVisible { get; set; }
        public bool LockCursorUpdate { get; set; }
        public bool Saved { get; set; }
        public Color SelectionBackColor { get; set; }
        public bool ShowScopeIndicator { get; set; }
        public bool SmoothScroll { get; set; }
        public int SplitviewH { get; set; }
        public int SplitviewV { get; set; }
        public Color TabGuideColor { get; set; }
        public Color WhitespaceColor { get; set; }

        /// <summary>Moves the caret to the start of the zero-based row (clamped) and scrolls it into view.</summary>
        public void GotoLine(int row)
        {
            row = Math.Max(0, Math.Min(row, document.Count - 1));
            MoveCaret(row, 0, false);
        }

        /// <summary>
        /// Scrolls so the zero-based row is in view: a row above the view becomes the top row, a
        /// row below it the bottom row.
        /// </summary>
        public void ScrollIntoView(int row)
        {
            if (row < vScroll.Value)
            {
                SetTopRow(row);
            }
            else if (row >= vScroll.Value + VisibleRows)
            {
                SetTopRow(row - VisibleRows + 1);
            }
        }

        internal int CaretRow
        {
            get { return caretRow; }
        }

        /// <summary>
        /// Moves the caret and scrolls it into view. Without <paramref name="select"/> the
        /// selection is dropped; with it the selection runs from its other end to the caret.
        /// </summary>
        internal void MoveCaret(int row, int column, bool select)
        {
            caretRow = row;
            caretColumn = column;
            UpdateScrollBarsIfStale();
            if (!select)
            {
                anchorRow = row;
                anchorColumn = column;
            }
            ScrollIntoView(caretRow);
            int x = DisplayColumn(document[caretRow].Text, caretColumn);
            if (x < hScroll.Value)
            {
                hScroll.Value = x;
            }
            else if (x >= hScroll.Value + VisibleColumns)
            {
                hScroll.Value = Math.Min(x - VisibleColumns + 1, hScroll.Maximum);
            }
            Invalidate();
        }

        /// <summary>After the document's rows were all replaced: caret and view go back to the top.</summary>
        internal void DocumentReplaced()
        {
            caretRow = caretColumn = anchorRow = anchorColumn = 0;
            UpdateScrollBars();
            vScroll.Value = 0;
            hScroll.Value = 0;
            Invalidate();
            OnTextChanged(EventArgs.Empty);
        }

        /// <summary>After a row's text was set or a row was inserted from code.</summary>
        internal void RowsChanged()
        {
            caretRow = Math.Min(caretRow, document.Count - 1);
            caretColumn = Math.Min(caretColumn, document[caretRow].Text.Length);
            anchorRow = Math.Min(anchorRow, document.Count - 1);
            anchorColumn = Math.Min(anchorColumn, document[anchorRow].Text.Length);
            // Sized on the next paint or caret move, so appending many rows stays fast.
            scrollBarsStale = true;
            Invalidate();
            OnTextChanged(EventArgs.Empty);
        }

        /// <summary>After a row's BackColor or Breakpoint changed.</summary>
        internal void RowColorChanged()
        {
            if (!painting)
            {
                Invalidate();
            }
        }

        private Rectangle TextArea
        {
            get { return new Rectangle(0, 0, ClientSize.Width - vScroll.Width, ClientSize.Height - hScroll.Height); }
        }

        private int VisibleRows
        {
            get { return Math.Max(1, TextArea.Height / rowHeight); }
        }

        private int VisibleColumns
        {
            get { return Math.Max(1, (int)((TextArea.Width - TextMargin) / charWidth)); }
        }

        private void SetFont()
        {
            editorFont = new Font(fontName, fontSize);
            if (TextWidth(new string('i', 10)) != TextWidth(new string('M', 10)))
            {
                editorFont = new Font(FontFamily.GenericMonospace, fontSize);
            }
            charWidth = TextWidth(new string('M', 100)) / 100f;
            rowHeight = editorFont.Height;
            if (document != null)
            {
                UpdateScrollBars();
            }
            Invalidate();
        }

        private int TextWidth(string text)
        {
            return TextRenderer.MeasureText(text, editorFont, Size.Empty, DrawFlags).Width;
        }

        private void SetTopRow(int row)
        {
            UpdateScrollBarsIfStale();
            vScroll.Value = Math.Max(0, Math.Min(row, document.Count - VisibleRows));
        }

        private void UpdateScrollBarsIfStale()
        {
            if (scrollBarsStale)
            {
                UpdateScrollBars();
            }
        }

        private void UpdateScrollBars()
        {
            scrollBarsStale = false;
            int longest = 0;
            for (int i = 0; i < document.Count; i++)
            {
                longest = Math.Max(longest, DisplayColumn(document[i].Text, document[i].Text.Length));
            }
            vScroll.Maximum = document.Count - 1;
            vScroll.LargeChange = VisibleRows;
            vScroll.Value = Math.Max(0, Math.Min(vScroll.Value, document.Count - VisibleRows));
            hScroll.Maximum = longest + 1;
            hScroll.LargeChange = VisibleColumns;
            hScroll.Value = Math.Max(0, Math.Min(hScroll.Value, longest + 2 - VisibleColumns));
        }

        /// <summary>The screen column of a text column, with tabs expanded to the tab stops.</summary>
        private int DisplayColumn(string text, int column)
        {
            int x = 0;
            for (int i = 0; i < column; i++)
            {
                x = text[i] == '\t' ? (x / tabSize + 1) * tabSize : x + 1;
            }
            return x;
        }

        /// <summary>The selection with its start before its end.</summary>
        private void GetSelection(out int startRow, out int startColumn, out int endRow, out int endColumn)
        {
            if (anchorRow < caretRow || (anchorRow == caretRow && anchorColumn <= caretColumn))
            {
                startRow = anchorRow; startColumn = anchorColumn; endRow = caretRow; endColumn = caretColumn;
            }
            else
            {
                startRow = caretRow; startColumn = caretColumn; endRow = anchorRow; endColumn = anchorColumn;
            }
        }

        private bool HasSelection
        {
            get { return anchorRow != caretRow || anchorColumn != caretColumn; }
        }

        private string SelectedText
        {
            get
            {
                int startRow, startColumn, endRow, endColumn;
                GetSelection(out startRow, out startColumn, out endRow, out endColumn);
                if (startRow == endRow)
                {
                    return document[startRow].Text.Substring(startColumn, endColumn - startColumn);
                }
                StringBuilder text = new StringBuilder(document[startRow].Text.Substring(startColumn));
                for (int i = startRow + 1; i < endRow; i++)
                {
                    text.Append("\r\n").Append(document[i].Text);
                }
                return text.Append("\r\n").Append(document[endRow].Text.Substring(0, endColumn)).ToString();
            }
        }

        /// <summary>Replaces the selection with text typed or pasted by the user.</summary>
        private void Edit(string text)
        {
            int startRow, startColumn, endRow, endColumn;
            GetSelection(out startRow, out startColumn, out endRow, out endColumn);
            string before = document[startRow].Text.Substring(0, startColumn);
            string after = document[endRow].Text.Substring(endColumn);
            string[] parts = text.Replace("\r", "").Split('\n');
            document.ReplaceRows(startRow, endRow - startRow + 1, parts);
            int lastRow = startRow + parts.Length - 1;
            document[startRow].SetText(before + document[startRow].Text);
            document[lastRow].SetText(document[lastRow].Text + after);
            UpdateScrollBars();
            MoveCaret(lastRow, document[lastRow].Text.Length - after.Length, false);
            OnTextChanged(EventArgs.Empty);
        }

        private void MoveLeft(bool select)
        {
            if (caretColumn > 0)
            {
                MoveCaret(caretRow, caretColumn - 1, select);
            }
            else if (caretRow > 0)
            {
                MoveCaret(caretRow - 1, document[caretRow - 1].Text.Length, select);
            }
        }

        private void MoveRight(bool select)
        {
            if (caretColumn < document[caretRow].Text.Length)
            {
                MoveCaret(caretRow, caretColumn + 1, select);
            }
            else if (caretRow < document.Count - 1)
            {
                MoveCaret(caretRow + 1, 0, select);
            }
        }

        private void MoveRows(int rows, bool select)
        {
            int row = Math.Max(0, Math.Min(caretRow + rows, document.Count - 1));
            MoveCaret(row, Math.Min(caretColumn, document[row].Text.Length), select);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Tab:
                case Keys.Enter:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Left:
                    MoveLeft(e.Shift);
                    break;
                case Keys.Right:
                    MoveRight(e.Shift);
                    break;
                case Keys.Up:
                    MoveRows(-1, e.Shift);
                    break;
                case Keys.Down:
                    MoveRows(1, e.Shift);
                    break;
                case Keys.PageUp:
                    MoveRows(-VisibleRows, e.Shift);
                    break;
                case Keys.PageDown:
                    MoveRows(VisibleRows, e.Shift);
                    break;
                case Keys.Home:
                    MoveCaret(e.Control ? 0 : caretRow, 0, e.Shift);
                    break;
                case Keys.End:
                    int row = e.Control ? document.Count - 1 : caretRow;
                    MoveCaret(row, document[row].Text.Length, e.Shift);
                    break;
                case Keys.Delete:
                    if (!readOnly)
                    {
                        if (!HasSelection)
                        {
                            MoveRight(true);
                        }
                        Edit("");
                    }
                    break;
                case Keys.A:
                    if (e.Control)
                    {
                        MoveCaret(0, 0, false);
                        MoveCaret(document.Count - 1, document[document.Count - 1].Text.Length, true);
                    }
                    break;
                case Keys.C:
                case Keys.X:
                    if (e.Control && HasSelection)
                    {
                        Clipboard.SetText(SelectedText);
                        if (e.KeyCode == Keys.X && !readOnly)
                        {
                            Edit("");
                        }
                    }
                    break;
                case Keys.V:
                    if (e.Control && !readOnly && Clipboard.ContainsText())
                    {
                        Edit(Clipboard.GetText());
                    }
                    break;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (readOnly)
            {
                return;
            }
            if (e.KeyChar == '\b')
            {
                if (!HasSelection)
                {
                    MoveLeft(true);
                }
                Edit("");
            }
            else if (e.KeyChar == '\r')
            {
                Edit("\n");
            }
            else if (e.KeyChar == '\t' || e.KeyChar >= ' ')
            {
                Edit(e.KeyChar.ToString());
            }
        }

        /// <summary>The row and column under a point of the control.</summary>
        private void HitTest(Point point, out int row, out int column)
        {
            row = Math.Max(0, Math.Min(vScroll.Value + point.Y / rowHeight, document.Count - 1));
            string text = document[row].Text;
            int x = hScroll.Value + (int)Math.Round((point.X - TextMargin) / charWidth);
            column = 0;
            while (column < text.Length && DisplayColumn(text, column) < x)
            {
                column++;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button == MouseButtons.Left)
            {
                int row, column;
                HitTest(e.Location, out row, out column);
                MoveCaret(row, column, (ModifierKeys & Keys.Shift) != 0);
                mouseSelecting = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mouseSelecting && e.Button == MouseButtons.Left)
            {
                int row, column;
                HitTest(e.Location, out row, out column);
                MoveCaret(row, column, true);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            mouseSelecting = false;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            SetTopRow(vScroll.Value - e.Delta / 120 * 3);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (document != null)
            {
                UpdateScrollBars();
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            UpdateScrollBarsIfStale();
            Graphics g = e.Graphics;
            Rectangle area = TextArea;
            int startRow, startColumn, endRow, endColumn;
            GetSelection(out startRow, out startColumn, out endRow, out endColumn);
            painting = true;
            for (int i = vScroll.Value; i < document.Count && (i - vScroll.Value) * rowHeight < area.Height; i++)
            {
                Row row = document[i];
                if (RenderRow != null)
                {
                    RenderRow(this, new RowPaintEventArgs(row));
                }
                int y = (i - vScroll.Value) * rowHeight;
                Color back = row.Breakpoint ? BreakPointBackColor : row.BackColor != Color.Empty ? row.BackColor : BackColor;
                Color fore = row.Breakpoint ? BreakPointForeColor : ForeColor;
                using (SolidBrush brush = new SolidBrush(back))
                {
                    g.FillRectangle(brush, 0, y, area.Width, rowHeight);
                }
                string text = row.Text;
                int from = i == startRow ? startColumn : 0;
                int to = i == endRow ? endColumn : text.Length;
                if (HasSelection && i >= startRow && i <= endRow)
                {
                    DrawText(g, text, 0, from, y, fore, Color.Empty);
                    DrawText(g, text, from, to, y, SystemColors.HighlightText, SystemColors.Highlight);
                    DrawText(g, text, to, text.Length, y, fore, Color.Empty);
                }
                else
                {
                    DrawText(g, text, 0, text.Length, y, fore, Color.Empty);
                }
                if (Focused && i == caretRow)
                {
                    int x = TextMargin + (int)((DisplayColumn(text, caretColumn) - hScroll.Value) * charWidth);
                    g.DrawLine(SystemPens.WindowText, x, y, x, y + rowHeight - 1);
                }
            }
            painting = false;
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                int bottom = (document.Count - vScroll.Value) * rowHeight;
                g.FillRectangle(brush, 0, bottom, area.Width, area.Height - bottom);
            }
            base.OnPaint(e);
        }

        /// <summary>Draws the text columns from..to of a row, on a background colour unless it is Empty.</summary>
        private void DrawText(Graphics g, string text, int from, int to, int y, Color fore, Color back)
        {
            if (from >= to)
            {
                return;
            }
            int start = DisplayColumn(text, from);
            StringBuilder shown = new StringBuilder();
            int x = start;
            for (int i = from; i < to; i++)
            {
                if (text[i] == '\t')
                {
                    int next = (x / tabSize + 1) * tabSize;
                    shown.Append(' ', next - x);
                    x = next;
                }
                else
                {
                    shown.Append(text[i]);
                    x++;
                }
            }
            int left = TextMargin + (int)((start - hScroll.Value) * charWidth);
            if (back != Color.Empty)
            {
                using (SolidBrush brush = new SolidBrush(back))
                {
                    g.FillRectangle(brush, left, y, (int)((x - start) * charWidth), rowHeight);
                }
            }
            TextRenderer.DrawText(g, shown.ToString(), editorFont, new Point(left, y), fore, DrawFlags);
        }
    }
}

namespace Fireball.Windows.Forms.CodeEditor
{
    public enum ActiveView
    {
        BottomRight
    }

    public class RowPaintEventArgs : EventArgs
    {
        public RowPaintEventArgs(Row row)
        {
            Row = row;
        }

        /// <summary>The row being drawn.</summary>
        public Row Row { get; private set; }
    }

    /// <summary>The caret of a <see cref="Forms.CodeEditorControl"/>.</summary>
    public class Caret
    {
        private readonly Forms.CodeEditorControl control;

        internal Caret(Forms.CodeEditorControl control)
        {
            this.control = control;
        }

        /// <summary>The row holding the caret.</summary>
        public Row CurrentRow
        {
            get { return control.Document[control.CaretRow]; }
        }

        /// <summary>Moves to row 0, column 0.</summary>
        public void MoveAbsoluteHome(bool select)
        {
            control.MoveCaret(0, 0, select);
        }

        /// <summary>Moves to the start of the current row; with select the selection is extended.</summary>
        public void MoveHome(bool select)
        {
            control.MoveCaret(control.CaretRow, 0, select);
        }

        /// <summary>Moves to the end of the current row; with select the selection is extended.</summary>
        public void MoveEnd(bool select)
        {
            control.MoveCaret(control.CaretRow, CurrentRow.Text.Length, select);
        }
    }
}

namespace Fireball.Syntax
{
    /// <summary>One line of a <see cref="SyntaxDocument"/>, without its line break.</summary>
    public class Row
    {
        private readonly SyntaxDocument document;
        private string text;
        private Color backColor = Color.Empty;
        private bool breakpoint;

        internal Row(SyntaxDocument document, string text)
        {
            this.document = document;
            this.text = text;
        }

        /// <summary>The row's text. Setting it changes that row in the editor.</summary>
        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                if (document.Owner != null)
                {
                    document.Owner.RowsChanged();
                }
            }
        }

        /// <summary>Zero-based position of the row in its document.</summary>
        public int Index { get; internal set; }

        /// <summary>Background of the row in the editor; Color.Empty for the editor's own.</summary>
        public Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                if (document.Owner != null)
                {
                    document.Owner.RowColorChanged();
                }
            }
        }

        /// <summary>A breakpoint row is shown in the editor's BreakPoint colours.</summary>
        public bool Breakpoint
        {
            get { return breakpoint; }
            set
            {
                breakpoint = value;
                if (document.Owner != null)
                {
                    document.Owner.RowColorChanged();
                }
            }
        }

        /// <summary>Sets the text from an edit in the editor, which shows it itself.</summary>
        internal void SetText(string value)
        {
            text = value;
        }
    }

    /// <summary>The text of a code editor as a list of rows. It always has at least one row.</summary>
    public class SyntaxDocument : Component
    {
        private readonly List<Row> rows = new List<Row>();

        public SyntaxDocument(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
            rows.Add(new Row(this, ""));
        }

        /// <summary>The editor showing this document, if any.</summary>
        internal Fireball.Windows.Forms.CodeEditorControl Owner { get; set; }

        /// <summary>
        /// The rows joined with "\r\n". Setting it replaces all rows: the text is split on '\n'
        /// and a trailing '\r' is dropped from each row. Null is taken as empty text.
        /// </summary>
        public string Text
        {
            get
            {
                string[] lines = new string[rows.Count];
                for (int i = 0; i < lines.Length; i++)
                {
                    lines[i] = rows[i].Text;
                }
                return string.Join("\r\n", lines);
            }
            set { SetRows((value ?? "").Split('\n')); }
        }

        /// <summary>Text.Split('\n'): every row but the last keeps a trailing '\r'. Setting it replaces all rows.</summary>
        public string[] Lines
        {
            get { return Text.Split('\n'); }
            set { SetRows(value); }
        }

        public Row this[int index]
        {
            get { return rows[index]; }
        }

        public int Count
        {
            get { return rows.Count; }
        }

        /// <summary>Path of the highlighting definition. Stored only: there is no highlighting.</summary>
        public string SyntaxFile { get; set; }
        public int MaxUndoBufferSize { get; set; }
        public bool Modified { get; set; }
        public int UndoStep { get; set; }

        /// <summary>Leaves one empty row.</summary>
        public void Clear()
        {
            SetRows(new string[] { "" });
        }

        /// <summary>Inserts a row with the text at the index.</summary>
        public void Insert(string text, int index)
        {
            rows.Insert(index, new Row(this, text));
            Renumber(index);
            if (Owner != null)
            {
                Owner.RowsChanged();
            }
        }

        public void ClearBreakpoints()
        {
            foreach (Row row in rows)
            {
                row.Breakpoint = false;
            }
        }

        /// <summary>Replaces count rows from index with new rows of the texts, for an edit in the editor.</summary>
        internal void ReplaceRows(int index, int count, string[] texts)
        {
            rows.RemoveRange(index, count);
            for (int i = 0; i < texts.Length; i++)
            {
                rows.Insert(index + i, new Row(this, texts[i]));
            }
            Renumber(index);
        }

        private void SetRows(string[] lines)
        {
            rows.Clear();
            foreach (string line in lines)
            {
                rows.Add(new Row(this, line.EndsWith("\r") ? line.Substring(0, line.Length - 1) : line));
            }
            Renumber(0);
            if (Owner != null)
            {
                Owner.DocumentReplaced();
            }
        }

        private void Renumber(int from)
        {
            for (int i = from; i < rows.Count; i++)
            {
                rows[i].Index = i;
            }
        }
    }
}
