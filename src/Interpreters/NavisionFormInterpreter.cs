/*
 * Renders a form object as a modal Windows Forms dialog so its layout can be previewed. Show first
 * reads the form size and caption from the object's properties. It then walks the UI controls in
 * enumeration order and creates a Panel, DataGridView, TextBox, Label or Button for each supported
 * type. Each created control is recorded in a map under its Navision control id, and later
 * controls look up their parent there, so a parent only takes effect if it was enumerated before
 * its child. Every position and size passes through the unit converter, which needs the form to
 * exist first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using NavisionIDE.Tools;


namespace NavisionIDE.Interpreters
{
    /// <summary>
    /// Holds one object and the dialog built from it; each Show call builds a fresh form and map,
    /// so the same instance can be shown more than once.
    /// </summary>
    public sealed class NavisionFormInterpreter
    {
        private NavisionObject _object;
        private Form form;
        /// <summary>
        /// Maps a control's Id to the WinForms control made for it. It is cleared at the start of
        /// Show and filled in enumeration order, so a lookup only finds controls created earlier;
        /// Dictionary.Add throws on a repeated Id.
        /// </summary>
        private Dictionary<int, Control> mappings = new Dictionary<int, Control>();

        public NavisionFormInterpreter(NavisionObject obj)
        {
            _object = obj;
        }
        /// <summary>
        /// Turns the HorzGlue and VertGlue values into anchors: Left or Right pins that side,
        /// horizontal Both pins both sides, and Top, Bottom or vertical Both pin those edges. For
        /// example Right with Both gives Top|Bottom|Right, so the control stretches vertically and
        /// follows the right edge. Values are trimmed first, and any pair not listed falls back to
        /// Top|Left.
        /// </summary>
        private AnchorStyles TranslateObjectGlue(string horzGlue, string vertGlue)
        {
            horzGlue = horzGlue.Trim();
            vertGlue = vertGlue.Trim();

            try
            {
                if (horzGlue == "Right" && vertGlue == "Top") return AnchorStyles.Top | AnchorStyles.Right;
                if (horzGlue == "Right" && vertGlue == "Bottom") return AnchorStyles.Bottom | AnchorStyles.Right;
                if (horzGlue == "Right" && vertGlue == "Both") return AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;

                if (horzGlue == "Left" && vertGlue == "Top") return AnchorStyles.Top | AnchorStyles.Left;
                if (horzGlue == "Left" && vertGlue == "Bottom") return AnchorStyles.Bottom | AnchorStyles.Left;
                if (horzGlue == "Left" && vertGlue == "Both") return AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;

                if (horzGlue == "Both" && vertGlue == "Top") return AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                if (horzGlue == "Both" && vertGlue == "Bottom") return AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                if (horzGlue == "Both" && vertGlue == "Both") return AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            }
            catch { }

            return AnchorStyles.Top | AnchorStyles.Left;
        }



        
        public void Show()
        {
            // Cleared so that ids from an earlier Show do not resolve to controls of the previous,
            // already disposed form.
            mappings.Clear();
            // The form must exist before any size is converted, because the converter reads the
            // DPI through its handle and returns 0 while form is null.
            form = new Form();

            form.Font = new Font("Tahoma", 8);
            form.StartPosition = FormStartPosition.CenterScreen;

            int width = 0;
            int height = 0;
            // Width and Height come from the raw property text, read line by line. A trimmed line
            // such as Width=9130; yields 9130 once the trailing semicolon is dropped. A missing
            // entry leaves 0, and a non-numeric value makes int.Parse throw.
            string[] baseLines = _object.PropertiesText.Split('\n');
            foreach (string str in baseLines)
            {
                string line = str.Trim().TrimEnd(";".ToCharArray());
                if (line.StartsWith("Width="))
                {
                    int equalsIndex = line.IndexOf("=");
                    string sValue = line.Substring(equalsIndex + 1);
                    string sRes = sValue.TrimEnd(';');
                    width = int.Parse(sRes);
                }
                if (line.StartsWith("Height="))
                {
                    int equalsIndex = line.IndexOf("=");
                    string sValue = line.Substring(equalsIndex + 1);
                    string sRes = sValue.TrimEnd(';');
                    height = int.Parse(sRes);
                }
            }

            string title = "";
            // CaptionML is stripped of its name, brackets and semicolons, then split into one
            // LANG=Text entry per line. An ENU entry wins and ends the scan; otherwise the first
            // entry is kept, so DEU=Kunde followed by ENU=Customer gives Customer. Each entry must
            // contain '='. With no caption at all, the object name is used.
            if (_object.Properties.ContainsKey("CaptionML"))
            {
                string caption = _object.Properties["CaptionML"].Trim().Replace("CaptionML=", "");
                caption = caption.Trim('[', ']', ';');
                string[] langCaption = caption.Split('\n');
                foreach (string str in langCaption)
                {
                    string entry = str.Trim(' ', ';');
                    int equalsIndex = entry.IndexOf("=");
                    string language = entry.Substring(0, equalsIndex);
                    if (language == "ENU")
                    {
                        title = entry.Substring(equalsIndex + 1);
                        break;
                    }
                    else
                        if (title == "") title = entry.Substring(equalsIndex + 1);
                }
            }
            if (title == "") title = _object.ObjectName;

            form.Text = title;
            // Sets the client size rather than the outer size, so the Navision dimensions describe
            // the area the controls are laid out in.
            form.ClientSize = new Size(ConvertNavisionUnitsToPixels(width, true), ConvertNavisionUnitsToPixels(height, false));

            int parentControl = 0;
            NavisionControl parentNavisionControl = null;
            // Controls are created in the order UIControls yields them; types other than the five
            // handled below are skipped.
            foreach (NavisionControl ctrl in _object.UIControls.Values)
            {
                // Reset per control so a ParentControl from an earlier control is not reused.
                parentControl = 0;
                parentNavisionControl = null;

                switch (ctrl.ControlType)
                {
                    // A frame becomes a bordered Panel placed directly on the form. It is mapped
                    // so that later text boxes and buttons can be nested inside it and labels can
                    // be placed beside it.
                    case "Frame":
                        Panel panel =new Panel();

                        panel.Location = new Point(ConvertNavisionUnitsToPixels(ctrl.X, true), ConvertNavisionUnitsToPixels(ctrl.Y, false));
                        panel.Size = new Size(ConvertNavisionUnitsToPixels(ctrl.Width, true), ConvertNavisionUnitsToPixels(ctrl.Height, false));
                        panel.BorderStyle = BorderStyle.FixedSingle;
                        form.Controls.Add(panel);
                        mappings.Add(ctrl.Id, panel);

                        // If the glue lookup throws, for instance when the HorzGlue or VertGlue
                        // property is missing, the anchor falls back to Top|Left; every control
                        // type uses this same pattern.
                        try
                        {
                            panel.Anchor = TranslateObjectGlue(ctrl.Properties["HorzGlue"], ctrl.Properties["VertGlue"]);
                        }
                        catch
                        {
                            panel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        }

                        break;

                    case "TableBox":

                        DataGridView grid = new DataGridView();

                        grid.Location = new Point(ConvertNavisionUnitsToPixels(ctrl.X, true), ConvertNavisionUnitsToPixels(ctrl.Y, false));
                        grid.Size = new Size(ConvertNavisionUnitsToPixels(ctrl.Width, true), ConvertNavisionUnitsToPixels(ctrl.Height, false));
                        // VirtualMode is set with no data source, so the grid shows only its
                        // column headers, which child text boxes add later.
                        grid.VirtualMode = true;
                        grid.DefaultCellStyle.Font = new Font("Tahoma", 8);
                        try
                        {
                            grid.Anchor = TranslateObjectGlue(ctrl.Properties["HorzGlue"], ctrl.Properties["VertGlue"]);
                        }
                        catch
                        {
                            grid.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        }

                        form.Controls.Add(grid);
                        mappings.Add(ctrl.Id, grid);

                        break;
                    // Text boxes are read-only and grey and show the source expression, since the
                    // preview has no data to display.
                    case "TextBox":
                        TextBox textBox = new TextBox();
                        textBox.ReadOnly = true;
                        try
                        {
                            textBox.Anchor = TranslateObjectGlue(ctrl.Properties["HorzGlue"], ctrl.Properties["VertGlue"]);
                        }
                        catch
                        {
                            textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        }

                        textBox.Location = new Point(ConvertNavisionUnitsToPixels(ctrl.X, true), ConvertNavisionUnitsToPixels(ctrl.Y, false));
                        textBox.Size = new Size(ConvertNavisionUnitsToPixels(ctrl.Width, true), ConvertNavisionUnitsToPixels(ctrl.Height, false));
                        textBox.Text = ctrl.SourceExpression;
                        textBox.ForeColor = Color.Gray;

                        // There are three outcomes. Under a TableBox, the text box becomes a grid
                        // column titled by its source expression with spaces and quotes trimmed,
                        // and the text box itself is discarded. Under any other mapped parent, it
                        // is nested in that parent without being mapped. With an unknown or absent
                        // parent, it goes on the form and is mapped.
                        if (ctrl.Properties.ContainsKey("ParentControl"))
                        {
                            parentControl = int.Parse(ctrl.Properties["ParentControl"]);
                            parentNavisionControl = _object.UIControls[parentControl];
                            if (mappings.ContainsKey(parentControl))
                            {
                                if (parentNavisionControl.ControlType == "TableBox")
                                {
                                    DataGridView pGrid = mappings[parentControl] as DataGridView;
                                    DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                                    col.HeaderText = ctrl.SourceExpression.Trim(' ', '"');
                                    pGrid.Columns.Add(col);
                                    
                                }
                                else
                                {
                                    Control parent = mappings[parentControl];
                                    // Location, set above, is taken relative to the parent control
                                    // once the text box is added to it.
                                    parent.Controls.Add(textBox);
                                }

                            }
                            else
                            {
                                form.Controls.Add(textBox);
                                mappings.Add(ctrl.Id, textBox);
                            }
                        }
                        else
                        {
                            form.Controls.Add(textBox);
                            mappings.Add(ctrl.Id, textBox);
                        }

                        break;
                    case "Label":

                        // A label takes its text from its parent control's source expression,
                        // trimmed of spaces and double quotes; it has no text of its own here.
                        if (ctrl.Properties.ContainsKey("ParentControl"))
                        {
                            parentControl = int.Parse(ctrl.Properties["ParentControl"]);
                            parentNavisionControl = _object.UIControls[parentControl];
                        }

                        Label lbl = new Label();
                        lbl.AutoSize = false;
                        try
                        {
                            lbl.Anchor = TranslateObjectGlue(ctrl.Properties["HorzGlue"], ctrl.Properties["VertGlue"]);
                        }
                        catch
                        {
                            lbl.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        }

                        lbl.TextAlign = ContentAlignment.MiddleLeft;
                        if (parentNavisionControl != null)
                        {
                            lbl.Text = parentNavisionControl.SourceExpression.Trim().Trim("\"".ToCharArray());
                        }
                        lbl.Location = new Point(ConvertNavisionUnitsToPixels(ctrl.X, true), ConvertNavisionUnitsToPixels(ctrl.Y, false));
                        lbl.Size = new Size(ConvertNavisionUnitsToPixels(ctrl.Width, true), ConvertNavisionUnitsToPixels(ctrl.Height, false));
                        
                        // The label is added to the parent's own container rather than to the
                        // parent, so a caption sits beside the field it names, on the same panel
                        // or form.
                        if (mappings.ContainsKey(parentControl))
                        {
                            Control parent = mappings[parentControl];
                            parent.Parent.Controls.Add(lbl);
                        }
                        else
                        {
                            
                            form.Controls.Add(lbl);
                        }
                        // Labels are mapped in every branch, unlike nested text boxes.
                        mappings.Add(ctrl.Id, lbl);
                        break;

                    case "CommandButton":
                    case "MenuButton":

                        if (ctrl.Properties.ContainsKey("ParentControl"))
                        {
                            parentControl = int.Parse(ctrl.Properties["ParentControl"]);
                            parentNavisionControl = _object.UIControls[parentControl];
                        }

                        // The button caption follows the same CaptionML rule as the form title:
                        // the ENU entry, else the first entry.
                        string buttonCaption = "";
                        if (ctrl.Properties.ContainsKey("CaptionML"))
                        {
                            string caption = ctrl.Properties["CaptionML"].Trim().Replace("CaptionML=", "");
                            caption = caption.Trim('[', ']', ';');
                            string[] langCaption = caption.Split('\n');
                            foreach (string str in langCaption)
                            {
                                string entry = str.Trim(' ', ';');
                                int equalsIndex = entry.IndexOf("=");
                                string language = entry.Substring(0, equalsIndex);
                                if (language == "ENU")
                                {
                                    buttonCaption = entry.Substring(equalsIndex + 1);
                                    break;
                                }
                                else
                                    if (buttonCaption == "") buttonCaption = entry.Substring(equalsIndex + 1);
                            }
                        }
                        // Without a caption, the PushAction picks a stock text. The checks run in
                        // order, so a value containing both LookupCancel and LookupOK ends up as
                        // Yes.
                        if (buttonCaption == "" && ctrl.Properties.ContainsKey("PushAction"))
                        {
                            if (ctrl.Properties["PushAction"].Contains("FormHelp")) buttonCaption = "Help";
                            if (ctrl.Properties["PushAction"].Contains("LookupCancel")) buttonCaption = "No";
                            if (ctrl.Properties["PushAction"].Contains("LookupOK")) buttonCaption = "Yes";
                        }

                        Button btn = new Button();
                        // The control's raw text is kept in Tag and shown by button_Click, so
                        // clicking a button in the preview shows its definition.
                        btn.Tag = ctrl.ControlText;

                        btn.Text = buttonCaption;

                        try
                        {
                            btn.Anchor = TranslateObjectGlue(ctrl.Properties["HorzGlue"], ctrl.Properties["VertGlue"]);
                        }
                        catch
                        {
                            btn.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        }

                        btn.Location = new Point(ConvertNavisionUnitsToPixels(ctrl.X, true), ConvertNavisionUnitsToPixels(ctrl.Y, false));
                        btn.Size = new Size(ConvertNavisionUnitsToPixels(ctrl.Width, true), ConvertNavisionUnitsToPixels(ctrl.Height, false));

                        if (mappings.ContainsKey(parentControl))
                        {
                            Control parent = mappings[parentControl];
                            parent.Controls.Add(btn);
                        }
                        else
                        {
                            form.Controls.Add(btn);
                        }
                        btn.Click += new EventHandler(button_Click);

                        mappings.Add(ctrl.Id, btn);

                        break; 


                }
            }

            // ShowDialog blocks until the preview is closed; the form and the controls added to it
            // are then disposed.
            form.ShowDialog();
            form.Dispose();

        }

        /// <summary>
        /// Expects sender to be a Button whose Tag is set, which holds for the handlers attached in
        /// Show.
        /// </summary>
        void button_Click(object sender, EventArgs e)
        {
            MessageBox.Show((sender as Button).Tag.ToString());
        }

        /// <summary>
        /// Treats a Navision unit as one hundredth of a millimetre. The value is divided by 100 to
        /// get millimetres and by 25.4 to get inches, then multiplied by the DPI of the chosen
        /// axis. At 96 DPI, 1000 units give 10 mm, 0.3937 in and 37.8, truncated to 37 pixels.
        /// </summary>
        private int ConvertNavisionUnitsToPixels(int navisionValue, bool horizontal)
        {
            if (form == null) return 0;

            int value;
            // Reading form.Handle creates the window handle if needed; the Graphics object is
            // disposed before returning.
            Graphics g = Graphics.FromHwnd(form.Handle);


            if (horizontal)
            {
                value = (int)(((navisionValue / 100.0f) / 25.4f) * g.DpiX);
            }
            else
            {
                value = (int)(((navisionValue / 100.0f) / 25.4f) * g.DpiY);
            }

            g.Dispose();

            return value;

        }
    }

}
