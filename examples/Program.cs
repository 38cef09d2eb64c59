namespace ButtonDemoExample
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using AxAxDemoLib;
    
    
    internal static class Program
    {
        
        /// <summary>
        /// A form holding one ButtonDemo control; each click is counted into the form's title.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Form form = new Form();
            form.Text = "ButtonDemo: no clicks yet";
            AxButtonDemo button = new AxButtonDemo();
            button.Dock = DockStyle.Fill;
            form.Controls.Add(button);
            // The control exists once the form is loaded; BorderColor needs it.
            form.Load += (sender, e) =>
            {
                button.Text = "Click me";
                button.BackColor = Color.SteelBlue;
                button.ForeColor = Color.White;
                button.BorderColor = Color.Navy;
            };
            int clicks = 0;
            button.Clicked += (sender, e) =>
            {
                clicks = (clicks + 1);
                form.Text = "ButtonDemo: " + clicks + " click(s)";
            };
            Application.Run(form);
        }
    }
}
