using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelriRa;

namespace NasTools.Tests.TelriRa
{
    /// <summary>
    /// Runs a ProcessingForm over an owner window as the example does, answering its questions
    /// (ProcessingMessageForm) with the given buttons in turn ("checkBoxAll" first ticks apply to
    /// all) and closing its result box (MessageBoxForm). Returns the texts the user was shown.
    /// </summary>
    static class Dialogs
    {
        public static List<string> Run(Func<Form, ProcessingForm> make, params string[] answers)
        {
            return Run(make, null, answers);
        }

        /// <summary>As above, calling asked just before each question is answered.</summary>
        public static List<string> Run(Func<Form, ProcessingForm> make, Action asked, params string[] answers)
        {
            var shown = new List<string>();
            var handled = new HashSet<Form>();
            int next = 0;
            using (var owner = new Form())
            using (var timer = new Timer() { Interval = 100 })
            {
                owner.Show();
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !handled.Contains(f)).ToList())
                    {
                        // Mono can run this timer while a dialog is being shown, before its Load has put
                        // the message in place of the designer's text.
                        if (form is ProcessingMessageForm && Text(form, "labelTitle") != "このフォームの実際のレイアウトはコードで行っている")
                        {
                            handled.Add(form);
                            shown.Add(Text(form, "labelTitle"));
                            if (asked != null) asked();
                            foreach (string name in answers[next++].Split(','))
                            {
                                var control = form.Controls.Find(name, true).Single();
                                if (control is CheckBox) ((CheckBox)control).Checked = true; else ((Button)control).PerformClick();
                            }
                        }
                        else if (form is MessageBoxForm)
                        {
                            handled.Add(form);
                            shown.Add(((MessageBoxForm)form).labelMessage.Text);
                            form.Close();
                        }
                    }
                };
                timer.Start();
                using (ProcessingForm processing = make(owner))
                {
                    processing.ShowDialog(owner);
                }
            }
            return shown;
        }

        static string Text(Form form, string name)
        {
            return form.Controls.Find(name, true).Single().Text;
        }
    }
}
