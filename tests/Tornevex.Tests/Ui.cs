using System.Reflection;

namespace Tornevex.Tests
{
    /// <summary>
    /// Drives screens as a user would: finds controls by name, and answers the modal windows that a
    /// click opens (message boxes and dialogs) from a timer that runs inside their modal loop.
    /// </summary>
    internal sealed class Ui : IDisposable
    {
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly HashSet<Form> _known;

        /// <summary>
        /// Every window closed, as its type name, caption and (for a message box) its text.
        /// </summary>
        public readonly List<(string Type, string Caption, string Text)> Closed = new List<(string, string, string)>();

        /// <summary>
        /// Whether a Yes/No message box is answered Yes.
        /// </summary>
        public bool AnswerYes = true;

        /// <summary>
        /// What the user does in a new dialog before it is closed.
        /// </summary>
        public Action<Form>? InDialog;

        public Ui()
        {
            _known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            _timer.Tick += (_, _) => CloseNewWindows();
            _timer.Start();
        }

        private void CloseNewWindows()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !_known.Contains(f)).ToList())
            {
                _known.Add(form);
                var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string;
                Closed.Add((form.GetType().Name, form.Text, text ?? string.Empty));
                InDialog?.Invoke(form);

                // A message box's first button is OK or Yes.
                var first = form.Controls.OfType<Button>().FirstOrDefault();
                if (text != null && first != null && (AnswerYes || first.Text != "Yes"))
                    first.PerformClick();
                else
                    form.Close();
            }
        }

        public static T Find<T>(Control root, string name) where T : Control
            => (T)root.Controls.Find(name, true).Single();

        public static void Click(Control root, string buttonName) => Find<Button>(root, buttonName).PerformClick();

        public string Messages => string.Join(" | ", Closed.Select(x => x.Caption + ": " + x.Text));

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }
}
