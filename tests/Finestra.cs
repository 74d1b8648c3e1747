using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PhotoNormClient.Tests
{
    /// <summary>
    /// Drives a form the way the program does: its private controls and handlers through
    /// reflection, its modal dialogs answered by a timer.
    /// </summary>
    static class Finestra
    {
        public static readonly string Images = Path.Combine(Application.StartupPath, "Images");

        /// <summary>Opens Main as Program.Main does; Main_Load runs on Show.</summary>
        public static Main Avvia()
        {
            Main main = new Main();
            main.Show();
            return main;
        }

        public static T Campo<T>(object form, string nome)
        {
            return (T)form.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Chiama(object form, string metodo, params object[] argomenti)
        {
            try
            {
                form.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, argomenti);
            }
            catch (TargetInvocationException exc)
            {
                throw exc.InnerException;
            }
        }

        public static void Click(object form, string metodo)
        {
            Chiama(form, metodo, form, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the handler; the first modal dialog it opens is passed to rispondi once pronto
        /// holds for it, then closed.
        /// </summary>
        public static void ConDialogo(Action handler, Func<Form, bool> pronto, Action<Form> rispondi)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialogo = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialogo != null && pronto(dialogo))
                {
                    timer.Stop();
                    rispondi(dialogo);
                    dialogo.Close();
                }
            };
            timer.Start();
            handler();
            timer.Dispose();
        }

        /// <summary>A photo file: a light face-coloured square on a blue ground, at 96 DPI.</summary>
        public static string Foto(int width, int height)
        {
            string file = Path.Combine(Path.GetTempPath(), "photo" + width + "x" + height + ".png");
            using (Bitmap foto = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(foto))
            {
                g.Clear(Color.RoyalBlue);
                g.FillRectangle(Brushes.PeachPuff, width / 4, height / 4, width / 2, height / 2);
                foto.Save(file);
            }
            return file;
        }
    }
}
