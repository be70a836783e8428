/*
 * Gives the tests one shared STA thread for Windows Forms, reflection access to private members of
 * the program's windows, and ready-made map folders and windows. Uruchom queues a test on that
 * thread and waits until it ends. Okno, Mapa and OknoZMapa build a main window with a generated
 * map in a new temp folder. Okna runs a timer on that thread that finds each modal dialog the code
 * opens, records its title and text, and lets the test answer it or closes it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MapViewer.Tests
{
    /// <summary>
    /// Wspólne narzędzia testów: jeden wątek STA dla Windows Forms, dostęp do prywatnych członków
    /// i obsługa okien modalnych, które program otwiera.
    /// </summary>
    static class Pomoc
    {
        /// <summary>
        /// Includes private and static members, so tests can call the windows' event handlers and
        /// read their controls.
        /// </summary>
        const BindingFlags Wszystkie = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// Work for the window thread; the thread started in the static constructor is its only
        /// consumer.
        /// </summary>
        static readonly BlockingCollection<Action> kolejka = new BlockingCollection<Action>();

        static Pomoc()
        {
            // The loop never ends on its own, and as a background thread it does not keep the test
            // process alive. Every form the tests create belongs to this one STA thread.
            Thread watek = new Thread(() => { foreach (Action a in kolejka.GetConsumingEnumerable()) a(); });
            watek.SetApartmentState(ApartmentState.STA);
            watek.IsBackground = true;
            watek.Start();
        }

        /// <summary>Wykonuje test na wątku okien.</summary>
        public static void Uruchom(Action test)
        {
            // The exception is captured on the window thread and rethrown on the calling thread
            // with its original stack, so xUnit reports the real failure. The finally block sets
            // the event, so the wait returns even when a test fails.
            ExceptionDispatchInfo blad = null;
            ManualResetEvent koniec = new ManualResetEvent(false);
            kolejka.Add(() =>
            {
                try { test(); }
                catch (Exception e) { blad = ExceptionDispatchInfo.Capture(e); }
                finally { koniec.Set(); }
            });
            // The caller blocks until its action has finished, and the queue runs one action at a
            // time, so tests never overlap on the window thread.
            koniec.WaitOne();
            if (blad != null)
                blad.Throw();
        }

        public static object Wywolaj(object obiekt, string nazwa, params object[] argumenty)
        {
            // Picks the first method with that name and parameter count, including private and
            // static ones; argument types are not compared. Errors come wrapped in
            // TargetInvocationException and are unwrapped so the inner exception keeps its stack.
            MethodInfo metoda = obiekt.GetType().GetMethods(Wszystkie).First(m => m.Name == nazwa && m.GetParameters().Length == argumenty.Length);
            try { return metoda.Invoke(obiekt, argumenty); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        public static T Pole<T>(object obiekt, string nazwa)
        {
            // GetField searches only the runtime type's members, and private fields declared by a
            // base class are not found this way.
            return (T)obiekt.GetType().GetField(nazwa, Wszystkie).GetValue(obiekt);
        }

        public static void Ustaw(object obiekt, string nazwa, object wartosc)
        {
            obiekt.GetType().GetField(nazwa, Wszystkie).SetValue(obiekt, wartosc);
        }

        /// <summary>Tworzy okno główne i wykonuje jego Form1_Load.</summary>
        public static okno_glowne Okno()
        {
            // Form1_Load is called directly because the window is never shown.
            okno_glowne okno = new okno_glowne();
            Wywolaj(okno, "Form1_Load", okno, EventArgs.Empty);
            // Testy wywołują start same, zamiast czekać na timer_load.
            Pole<System.Windows.Forms.Timer>(okno, "timer_load").Enabled = false;
            return okno;
        }

        public static string Folder()
        {
            // The GUID in the name gives each call an empty folder of its own.
            string f = Path.Combine(Path.GetTempPath(), "mv_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(f);
            return f;
        }

        /// <summary>
        /// Mapa 2000x1500 w folderze maps\nazwa: szerokość 50.00-50.10, długość 19.00-19.20,
        /// kalibracja w czterech punktach, które nie leżą symetrycznie.
        /// </summary>
        public static string Mapa(string maps, string nazwa)
        {
            string folder = Path.Combine(maps, nazwa);
            Directory.CreateDirectory(folder);
            using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(2000, 1500))
                b.Save(Path.Combine(folder, nazwa + ".png"), System.Drawing.Imaging.ImageFormat.Png);
            // The four points fit one linear mapping, latitude 50.1 - y/15000 and longitude 19 +
            // x/10000; for example, pixel (100, 120) gives 50.1 - 0.008 = 50.092 and 19 + 0.01 =
            // 19.01.
            File.WriteAllText(Path.Combine(folder, nazwa + ".txt"),
                "100 120 50.092 19.01\n1850 200 50.086667 19.185\n300 1400 50.006667 19.03\n1700 1300 50.013333 19.17\n");
            File.WriteAllText(Path.Combine(folder, nazwa + ".kmd"),
                "<?xml version=\"1.0\"?><mapa><nazwa>" + nazwa + "</nazwa><obraz>.\\" + nazwa + ".png</obraz><kalibracja>.\\" + nazwa
                + ".txt</kalibracja><a>50.00</a><b>19.00</b><c>50.10</c><d>19.20</d><typ>0</typ><id>3</id><kod>brak</kod><skala>25000</skala></mapa>");
            return folder;
        }

        /// <summary>Okno z mapą "Testowa" otwartą tak, jak robi to start programu.</summary>
        public static okno_glowne OknoZMapa(Okna okna)
        {
            // The map is found with wyszukaj_mapy and then opened by name with
            // wczytaj_mape_automatycznie, without going through the start-up timer.
            okno_glowne okno = Okno();
            okno.sciezka_dla_map = Path.Combine(Folder(), "maps");
            Mapa(okno.sciezka_dla_map, "Testowa");
            Wywolaj(okno, "wyszukaj_mapy");
            Wywolaj(okno, "wczytaj_mape_automatycznie", "Testowa");
            return okno;
        }
    }

    /// <summary>
    /// Obsługuje okna modalne otwarte przez program: zapisuje ich tytuły i treść, wykonuje podaną
    /// akcję, a gdy akcja nie zamknie okna, zamyka je.
    /// </summary>
    class Okna : IDisposable
    {
        /// <summary>
        /// One entry per dialog, "title: text", where the text comes from a private msgbox_text
        /// field when the dialog type has one.
        /// </summary>
        public readonly List<string> Teksty = new List<string>();
        /// <summary>
        /// The default answer returns false for every dialog, so each is closed unanswered.
        /// </summary>
        public Func<Form, bool> Akcja = f => false;
        readonly System.Windows.Forms.Timer zegar = new System.Windows.Forms.Timer();
        /// <summary>
        /// Each dialog is handled once, although the timer sees it again on every tick while it
        /// stays open.
        /// </summary>
        readonly HashSet<Form> obsluzone = new HashSet<Form>();

        public Okna()
        {
            zegar.Interval = 50;
            // The timer ticks on the window thread, and a modal dialog runs its own message loop,
            // so the tick still fires while the code under test waits in ShowDialog.
            zegar.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || !f.Modal || obsluzone.Contains(f))
                        continue;
                    obsluzone.Add(f);
                    FieldInfo tresc = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Teksty.Add(f.Text + ": " + (tresc != null ? tresc.GetValue(f) : ""));
                    // Akcja może otworzyć kolejne okno modalne, więc nie biegnie w zdarzeniu zegara.
                    f.BeginInvoke(new MethodInvoker(() =>
                    {
                        bool zamkniete = false;
                        try { zamkniete = Akcja(f); }
                        catch (Exception e) { Teksty.Add("Błąd akcji: " + e.Message); }
                        // A dialog the action did not close, or whose action threw, is closed here
                        // so the waiting call can return.
                        if (!zamkniete)
                            f.Close();
                    }));
                }
            };
            zegar.Start();
        }

        public bool Bylo(string fragment)
        {
            return Teksty.Any(t => t.Contains(fragment));
        }

        public static Control Kontrolka(Control rodzic, Func<Control, bool> warunek)
        {
            // Searches depth first, checking a control before its children; the first match wins,
            // and null comes back when nothing matches.
            foreach (Control c in rodzic.Controls)
            {
                if (warunek(c))
                    return c;
                Control w = Kontrolka(c, warunek);
                if (w != null)
                    return w;
            }
            return null;
        }

        /// <summary>
        /// Presses the first button whose text matches exactly; with no such button the cast gives
        /// null and PerformClick throws NullReferenceException.
        /// </summary>
        public static void Kliknij(Form f, string tekst)
        {
            ((Button)Kontrolka(f, c => c is Button && c.Text == tekst)).PerformClick();
        }

        public void Dispose()
        {
            // Stopping the timer ends dialog handling for this instance; each test creates its own
            // Okna, so one test's answers do not reach the next.
            zegar.Stop();
            zegar.Dispose();
        }
    }
}
