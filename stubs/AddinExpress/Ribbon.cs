// Stand-in for the Add-in Express framework: ribbon controls with their state and events, shown
// as plain WinForms controls in the Outlook stand-in's ribbon slots, one view per window, each
// window showing the controls whose Ribbons flags name its ribbon (see Module.cs).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AddinExpress.MSO
{
    [Flags]
    public enum ADXRibbons
    {
        msrOutlookMailRead = 1, msrOutlookAppointment = 2, msrOutlookExplorer = 4,
        msrOutlookMobileTextCompose = 8, msrOutlookMobileMultimediaCompose = 16
    }

    public enum ADXRibbonXControlSize { Regular = 0, Large = 1 }

    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);
    public delegate void ADXRibbonOnActionSelected_EventHandler(object sender, IRibbonControl Control, string selectedId, int selectedIndex);

    public interface IRibbonControl
    {
        string Id { get; }
        /// <summary>The window (explorer or inspector) the control was used in.</summary>
        object Context { get; }
    }

    internal class RibbonContext : IRibbonControl
    {
        public string Id { get; set; }
        public object Context { get; set; }
    }

    public class ADXRibbonItem
    {
        public string Caption { get; set; }
        public string Id { get; set; }
        public Color ImageTransparentColor { get; set; }
    }

    /// <summary>State every ribbon control has; a change is shown in every window at once.</summary>
    public abstract class ADXRibbonControl : Component
    {
        private string caption;
        private bool visible = true, enabled = true, showCaption = true;
        private int image = -1;
        private ImageList imageList;

        protected ADXRibbonControl(IContainer container)
        {
            if (container != null) container.Add(this);
            Controls = new List<ADXRibbonControl>();
            Ribbons = (ADXRibbons)31;
        }

        internal event Action Changed;

        protected void OnChanged()
        {
            if (Changed != null) Changed();
        }

        public string Id { get; set; }
        public string IdMso { get; set; }
        public ADXRibbons Ribbons { get; set; }
        public List<ADXRibbonControl> Controls { get; private set; }
        /// <summary>
        /// ImageTransparentColor is stored but Picture never applies it here, unlike the framework,
        /// which draws that color of the image as transparent.
        /// </summary>
        public Color ImageTransparentColor { get; set; }
        /// <summary>
        /// Size is stored but the views built here ignore it, while the framework draws a Large
        /// control bigger than a Regular one.
        /// </summary>
        public ADXRibbonXControlSize Size { get; set; }
        public string Caption { get { return caption; } set { caption = value; OnChanged(); } }
        public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
        public bool ShowCaption { get { return showCaption; } set { showCaption = value; OnChanged(); } }
        public int Image { get { return image; } set { image = value; OnChanged(); } }
        public ImageList ImageList { get { return imageList; } set { imageList = value; OnChanged(); } }

        internal Image Picture
        {
            get { return imageList != null && image >= 0 && image < imageList.Images.Count ? imageList.Images[image] : null; }
        }
    }

    public class ADXRibbonTab : ADXRibbonControl
    {
        public ADXRibbonTab(IContainer container) : base(container) { }

        internal event Action Activated;

        /// <summary>Brings the tab to the front.</summary>
        public void Activate()
        {
            if (Activated != null) Activated();
        }
    }

    public class ADXRibbonGroup : ADXRibbonControl
    {
        public ADXRibbonGroup(IContainer container) : base(container) { }
    }

    public class ADXRibbonBox : ADXRibbonControl
    {
        public ADXRibbonBox(IContainer container) : base(container) { }
    }

    public class ADXRibbonSeparator : ADXRibbonControl
    {
        public ADXRibbonSeparator(IContainer container) : base(container) { }
    }

    public class ADXRibbonLabel : ADXRibbonControl
    {
        public ADXRibbonLabel(IContainer container) : base(container) { }
    }

    public class ADXRibbonButton : ADXRibbonControl
    {
        private bool pressed;

        public ADXRibbonButton(IContainer container) : base(container) { }

        public bool ToggleButton { get; set; }
        public bool Pressed { get { return pressed; } set { pressed = value; OnChanged(); } }

        public event ADXRibbonOnAction_EventHandler OnClick;

        /// <summary>A click in a window: a toggle button flips its state first.</summary>
        internal void Click(object context)
        {
            if (ToggleButton) Pressed = !Pressed;
            if (OnClick != null) OnClick(this, new RibbonContext { Id = Id, Context = context }, Pressed);
        }
    }

    public class ADXRibbonDialogBoxLauncher : ADXRibbonControl
    {
        public ADXRibbonDialogBoxLauncher(IContainer container) : base(container) { }

        public event ADXRibbonOnAction_EventHandler OnAction;

        internal void Click(object context)
        {
            if (OnAction != null) OnAction(this, new RibbonContext { Id = Id, Context = context }, false);
        }
    }

    public class ADXRibbonEditBox : ADXRibbonControl
    {
        private string text = "";

        public ADXRibbonEditBox(IContainer container) : base(container) { }

        /// <summary>
        /// The edit box here has no change event, because RibbonView writes each keystroke straight
        /// into Text and the add-in is not told, whereas the framework's edit box raises its change
        /// event once the entry is committed.
        /// </summary>
        public string Text { get { return text; } set { text = value ?? ""; OnChanged(); } }
    }

    public class ADXRibbonDropDown : ADXRibbonControl
    {
        private int selected;

        public ADXRibbonDropDown(IContainer container) : base(container)
        {
            var items = new ObservableCollection<ADXRibbonItem>();
            items.CollectionChanged += (s, e) => OnChanged();
            Items = items;
        }

        public Collection<ADXRibbonItem> Items { get; private set; }
        public int SelectedItemIndex { get { return selected; } set { selected = value; OnChanged(); } }

        public event ADXRibbonOnActionSelected_EventHandler OnAction;

        /// <summary>A choice in a window.</summary>
        internal void Select(object context, int index)
        {
            SelectedItemIndex = index;
            if (OnAction != null) OnAction(this, new RibbonContext { Id = Id, Context = context }, Items[index].Id, index);
        }
    }

    /// <summary>Shows the add-in's tabs for one window's ribbon as WinForms controls kept in step with their state.</summary>
    internal static class RibbonView
    {
        public static void Show(IEnumerable<ADXRibbonTab> tabs, ADXRibbons ribbon, Panel slot, object window)
        {
            var tabControl = new TabControl { Dock = DockStyle.Fill };
            foreach (ADXRibbonTab tab in tabs.Where(t => (t.Ribbons & ribbon) != 0))
            {
                var page = new TabPage(tab.Caption);
                var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, WrapContents = false };
                foreach (ADXRibbonControl control in tab.Controls)
                {
                    Control view = Build(control, ribbon, window);
                    if (view != null) flow.Controls.Add(view);
                }
                page.Controls.Add(flow);
                tabControl.TabPages.Add(page);
                Bind(tab, page, () => page.Text = tab.Caption);
                ADXRibbonTab shown = tab;
                shown.Activated += () => { if (!tabControl.IsDisposed) tabControl.SelectedTab = page; };
            }
            slot.Controls.Add(tabControl);
        }

        private static Control Build(ADXRibbonControl control, ADXRibbons ribbon, object window)
        {
            if ((control.Ribbons & ribbon) == 0) return null;
            Control view;
            var button = control as ADXRibbonButton;
            var dropDown = control as ADXRibbonDropDown;
            var editBox = control as ADXRibbonEditBox;
            var launcher = control as ADXRibbonDialogBoxLauncher;
            bool syncing = false;
            if (control is ADXRibbonGroup || control is ADXRibbonBox)
            {
                var panel = new FlowLayoutPanel { AutoSize = true, FlowDirection = control is ADXRibbonBox ? FlowDirection.LeftToRight : FlowDirection.TopDown, WrapContents = !(control is ADXRibbonBox), MaximumSize = new Size(0, 100) };
                foreach (ADXRibbonControl child in control.Controls)
                {
                    Control childView = Build(child, ribbon, window);
                    if (childView != null) panel.Controls.Add(childView);
                }
                if (control is ADXRibbonBox) return Bound(control, panel, () => { });
                // Mono sizes neither a GroupBox nor a panel in it to their content: both follow the controls.
                var group = new GroupBox { Text = control.Caption };
                group.Controls.Add(panel);
                panel.Location = group.DisplayRectangle.Location;
                panel.Layout += (s, e) =>
                {
                    panel.Size = panel.GetPreferredSize(panel.MaximumSize);
                    group.Size = panel.Size + group.Size - group.DisplayRectangle.Size;
                };
                return Bound(control, group, () => group.Text = control.Caption);
            }
            if (button != null && button.ToggleButton)
            {
                var check = new CheckBox { Appearance = Appearance.Button, AutoSize = true, TextImageRelation = TextImageRelation.ImageAboveText };
                check.CheckedChanged += (s, e) => { if (!syncing) ADXLoader.Guard(() => button.Click(window)); };
                view = check;
                return Bound(control, view, () =>
                {
                    syncing = true;
                    check.Checked = button.Pressed;
                    syncing = false;
                    check.Text = button.Caption;
                    check.Image = button.Picture;
                });
            }
            if (button != null || launcher != null)
            {
                var push = new Button { AutoSize = true, TextImageRelation = TextImageRelation.ImageAboveText };
                push.Click += (s, e) => ADXLoader.Guard(() =>
                {
                    // A built-in control runs only FileSave or Delete, and only in an inspector;
                    // any other IdMso, or any built-in control in the explorer, does nothing here,
                    // while Office runs its own command for every built-in control.
                    if (button != null && button.IdMso != null) BuiltIn(button.IdMso, window);
                    else if (button != null) button.Click(window);
                    else launcher.Click(window);
                });
                return Bound(control, push, () =>
                {
                    // A dialog box launcher is shown as a plain button captioned with three dots
                    // rather than as the small corner icon of its group.
                    push.Text = launcher != null ? "..." : control.Caption;
                    push.Image = control.Picture;
                });
            }
            if (dropDown != null)
            {
                var panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
                var label = new Label { AutoSize = true };
                var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 180 };
                combo.SelectedIndexChanged += (s, e) => { if (!syncing && combo.SelectedIndex >= 0) ADXLoader.Guard(() => dropDown.Select(window, combo.SelectedIndex)); };
                panel.Controls.Add(label);
                panel.Controls.Add(combo);
                foreach (ADXRibbonControl child in control.Controls)
                {
                    Control childView = Build(child, ribbon, window);
                    if (childView != null) panel.Controls.Add(childView);
                }
                return Bound(control, panel, () =>
                {
                    label.Text = control.Caption;
                    label.Visible = control.ShowCaption;
                    syncing = true;
                    combo.Items.Clear();
                    foreach (ADXRibbonItem item in dropDown.Items) combo.Items.Add(item.Caption ?? "");
                    combo.SelectedIndex = dropDown.SelectedItemIndex < combo.Items.Count ? dropDown.SelectedItemIndex : -1;
                    syncing = false;
                });
            }
            if (editBox != null)
            {
                var text = new TextBox { Width = 140 };
                text.TextChanged += (s, e) => { if (!syncing) editBox.Text = text.Text; };
                return Bound(control, text, () =>
                {
                    syncing = true;
                    if (text.Text != editBox.Text) text.Text = editBox.Text;
                    syncing = false;
                });
            }
            var caption = new Label { AutoSize = true };
            // A separator is shown as a label holding a bar character instead of a drawn line.
            return Bound(control, caption, () => caption.Text = control is ADXRibbonSeparator ? "|" : control.Caption);
        }

        /// <summary>Office's own command of a built-in control (IdMso) on the inspector's item.</summary>
        private static void BuiltIn(string idMso, object window)
        {
            var inspector = window as Microsoft.Office.Interop.Outlook.Inspector;
            if (inspector == null) return;
            var item = (Microsoft.Office.Interop.Outlook.OutlookItem)inspector.CurrentItem;
            if (idMso == "FileSave") item.Save();
            if (idMso == "Delete")
            {
                item.Close();
                item.Delete();
            }
        }

        /// <summary>Shows the control's state now and after every change, on the view's thread.</summary>
        private static Control Bound(ADXRibbonControl control, Control view, Action apply)
        {
            Bind(control, view, () =>
            {
                view.Visible = control.Visible;
                view.Enabled = control.Enabled;
                apply();
            });
            return view;
        }

        private static void Bind(ADXRibbonControl control, Control view, Action apply)
        {
            Action update = () => { if (!view.IsDisposed) apply(); };
            control.Changed += () =>
            {
                if (view.IsHandleCreated && view.InvokeRequired) view.BeginInvoke(update);
                else update();
            };
            update();
        }
    }
}
