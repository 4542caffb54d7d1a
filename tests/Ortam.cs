/*
 * Starts a database server process on a fresh database file once per run, as a collection fixture.
 * Also provides Ekran, the static helper the test classes use to open forms, reach their private
 * controls, run handlers while modal windows close themselves, focus grid rows and run raw
 * queries. Every test class joins the "Veritabani" collection, so all share one server and one
 * database. Parallel runs are switched off because the tests also share the login held in Veriler.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SekreterTakipProgrami.Tests
{
    /// <summary>The SQL Server stand-in on a fresh database, for the whole run.</summary>
    public class Veritabani : IDisposable
    {
        private readonly Process sunucu;

        public Veritabani()
        {
            string kok = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Veritabani).Assembly.Location), "../../../.."));
            string db = Path.Combine(Path.GetTempPath(), "sekreter-test.db");
            // Deleting the database file and the SMS outbox makes each run start empty.
            // File.Delete does nothing when a file is absent.
            File.Delete(db);
            File.Delete(ConfigurationManager.AppSettings["SmsOutbox"]);
            sunucu = Process.Start(new ProcessStartInfo("dotnet", "\"" + kok + "/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll\" 14333 \"" + db + "\" \"" + kok + "/src/Veritabani.sql\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server prints a line containing "listening", so no test connects
            // before port 14333 accepts connections.
            while (!sunucu.StandardOutput.ReadLine().Contains("listening")) { }
        }

        public void Dispose()
        {
            sunucu.Kill();
        }
    }

    /// <summary>
    /// xUnit creates one Veritabani for all classes in this collection and disposes it, killing the
    /// server, after the last of them.
    /// </summary>
    [CollectionDefinition("Veritabani")]
    public class VeritabaniKoleksiyonu : ICollectionFixture<Veritabani> { }

    /// <summary>Drives the screens as a user would: their fields, handlers and message boxes.</summary>
    public static class Ekran
    {
        /// <summary>
        /// With these flags, private members of a base class are not visible through a derived
        /// type, which is why Uye walks the base types.
        /// </summary>
        private const BindingFlags Gizli = BindingFlags.NonPublic | BindingFlags.Instance;

        public static void GirisYap()
        {
            Assert.True(Depo.Giris(1, "sekreter", "1234"));
        }

        /// <summary>A private member of the form's class or of the class it derives from.</summary>
        private static TUye Uye<TUye>(object form, Func<Type, TUye> bul) where TUye : class
        {
            // The loop ends only on a hit, so the member must exist somewhere in the form's type
            // chain.
            for (Type tip = form.GetType(); ; tip = tip.BaseType)
            {
                TUye uye = bul(tip);
                if (uye != null)
                    return uye;
            }
        }

        public static T Alan<T>(object form, string ad)
        {
            return (T)Uye(form, t => t.GetField(ad, Gizli)).GetValue(form);
        }

        public static T Ac<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>The last dialog other than a message box that Calistir closed.</summary>
        public static Form SonDiyalog;

        /// <summary>Runs a handler, closing each modal window it shows; returns the message texts.</summary>
        public static List<string> Calistir(object form, string handler, EventArgs e = null)
        {
            List<string> mesajlar = new List<string>();
            // A Windows Forms timer ticks on the UI thread, and a modal window runs its own
            // message loop. The ticks therefore still fire while the handler is blocked inside
            // ShowDialog or a message box.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // ToList copies the open modal forms first, because closing one changes
                // Application.OpenForms during the loop.
                foreach (Form kutu in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // A window with a private msgbox_text field counts as a message box and its
                    // text is collected. Any other modal window is kept in SonDiyalog so the test
                    // can read its fields afterwards.
                    FieldInfo metin = kutu.GetType().GetField("msgbox_text", Gizli);
                    if (metin != null)
                        mesajlar.Add((string)metin.GetValue(kutu));
                    else
                        SonDiyalog = kutu;
                    kutu.Close();
                }
            };
            timer.Start();
            try
            {
                // Handlers are called with a null sender. An exception thrown by the handler
                // arrives wrapped in TargetInvocationException.
                Uye(form, t => t.GetMethod(handler, Gizli)).Invoke(form, new object[] { null, e ?? EventArgs.Empty });
            }
            finally
            {
                // Stopping in finally keeps the timer from closing later windows, even when the
                // handler throws.
                timer.Stop();
                timer.Dispose();
            }
            return mesajlar;
        }

        /// <summary>Focuses the grid row whose field holds the value.</summary>
        public static void Odakla(object form, string alan, object deger)
        {
            // The grid must host exactly one DataGridView. Rows are matched through their bound
            // DataRowView, and First throws if no row holds the value.
            DataGridView tablo = Alan<GridControl>(form, "gridControl1").Controls.OfType<DataGridView>().Single();
            DataGridViewRow satir = tablo.Rows.Cast<DataGridViewRow>().First(r => ((DataRowView)r.DataBoundItem)[alan].Equals(deger));
            // The first visible cell is used because a DataGridView will not make a hidden cell
            // current.
            tablo.CurrentCell = satir.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
        }

        public static DataTable Sorgu(string query)
        {
            return new DbManager().GetDataTable(query);
        }
    }
}
