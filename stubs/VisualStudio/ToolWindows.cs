// Stands in for the IDE's tool windows (ToolWindowPane in a window frame): a tool window is a plain
// form showing its control modally.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zenletia.Aggiorno.Services.Interaction;

namespace VisualStudio.StandIn
{
    public class ToolWindowService : IToolWindowService
    {
        private readonly Dictionary<Type, ToolWindow> windows = new Dictionary<Type, ToolWindow>();

        /// <summary>
        /// One window per control type, hosting a new control of that type.
        /// </summary>
        public object FindToolWindow(Type type)
        {
            ToolWindow window;
            if (!windows.TryGetValue(type, out window))
            {
                window = new ToolWindow();
                window.Control = (IToolWindowControl)Activator.CreateInstance(type);
                windows[type] = window;
            }
            return window;
        }
    }

    public class ToolWindow : IToolWindow
    {
        private IToolWindowControl control;
        private Form form;

        public IToolWindowControl Control
        {
            get { return control; }
            set
            {
                control = value;
                control.HostInToolWindow(this);
            }
        }

        /// <summary>
        /// Blocks in ShowDialog until the form is closed, unlike an IDE window frame, whose Show
        /// returns at once; Visible is true only while the form is open.
        /// </summary>
        public void Show()
        {
            form = new Form();
            form.Text = Title;
            form.Width = 800;
            form.Height = 300;
            Control hosted = (Control)control;
            hosted.Dock = DockStyle.Fill;
            form.Controls.Add(hosted);
            form.ShowDialog();
            form.Controls.Remove(hosted);
            form = null;
        }

        public void Hide()
        {
            if (form != null)
            {
                form.Close();
            }
        }

        public bool Visible
        {
            get { return form != null; }
        }

        public string Title { get; set; }

        public TaskControlShowMode ShowMode
        {
            get { return TaskControlShowMode.Floating; }
        }
    }
}
