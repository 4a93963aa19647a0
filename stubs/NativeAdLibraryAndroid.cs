// A stand-in for the native Android ad library's Java class, under the full Java name that
// LeadboltAdAndroid builds, answering to the same one-letter names. Each call prints its name and
// arguments; the library keeps whether ads are enabled.
using System;
using System.Linq;

namespace com.welsavo.u3d.plugins.leadbolt
{
    public class g
    {
        private static readonly g _instance = new g();
        private bool _adEnabled = true;

        public static g i()
        {
            return _instance;
        }

        public void a(string secIdBanner, string secIdInterstitial, string secIdOverlay, string secIdAppWall, string secIdInAppAlert, string secIdRichMedia, string secIdFloating, string secIdReengagement)
        {
            Print("a", secIdBanner, secIdInterstitial, secIdOverlay, secIdAppWall, secIdInAppAlert, secIdRichMedia, secIdFloating, secIdReengagement);
        }

        public void b(int adType, bool hide)
        {
            Print("b", adType, hide);
        }

        public void c(int adType)
        {
            Print("c", adType);
        }

        public void d(int adType)
        {
            Print("d", adType);
        }

        public void e()
        {
            Print("e");
            _adEnabled = false;
        }

        public void f()
        {
            Print("f");
            _adEnabled = true;
        }

        public bool h()
        {
            Print("h");
            return _adEnabled;
        }

        public void j()
        {
            Print("j");
        }

        private static void Print(string name, params object[] args)
        {
            Console.WriteLine(name + "(" + string.Join(", ", args.Select(arg => arg is string ? "\"" + arg + "\"" : arg.ToString().ToLowerInvariant())) + ")");
        }
    }
}
