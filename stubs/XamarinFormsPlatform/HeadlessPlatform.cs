// Stand-in for a Xamarin.Forms platform back end (the part that Forms.Init sets up on Android, iOS
// or UWP). It fills Device.PlatformServices and the system resources provider so that views,
// bindings and layout run without a device; leaf views are measured from their text.
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Headless
{
    public static class HeadlessPlatform
    {
        public const string Name = "Headless";

        private static bool initialized;

        public static void Init()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            Device.PlatformServices = new PlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
        }

        // Shows the page on a screen of the given size: as a device's renderers would, every
        // element on it, and each one added later, is marked as having a platform, so it measures
        // and lays out.
        public static void Show(Page page, double width, double height)
        {
            SynchronizationContext.SetSynchronizationContext(MainLoop);
            Enable(page);
            foreach (var element in page.Descendants())
            {
                Enable(element);
            }

            // Raised for each element of an added subtree, so each is enabled once.
            page.DescendantAdded += (sender, e) => Enable(e.Element);
            page.Layout(new Rectangle(0, 0, width, height));
        }

        // The screen's thread: work posted back to it (an await that resumes on it) waits until
        // the caller runs the loop, as a device's message loop would run it between events.
        public static bool RunUntil(Func<bool> done, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            while (!done())
            {
                var left = end - DateTime.UtcNow;
                if (!MainLoop.Queue.TryTake(out var work, left > TimeSpan.Zero ? left : TimeSpan.Zero))
                {
                    return false;
                }

                work();
            }

            return true;
        }

        private static readonly LoopContext MainLoop = new LoopContext();

        private class LoopContext : SynchronizationContext
        {
            internal readonly System.Collections.Concurrent.BlockingCollection<Action> Queue = new System.Collections.Concurrent.BlockingCollection<Action>();

            public override void Post(SendOrPostCallback callback, object state) => Queue.Add(() => callback(state));
        }

        private static readonly BindablePropertyKey IsFocusedKey = (BindablePropertyKey)typeof(VisualElement).GetField("IsFocusedPropertyKey", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        private static void Enable(Element element)
        {
            if (element is VisualElement visual)
            {
                typeof(VisualElement).GetProperty("IsPlatformEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(visual, true);
                // Focus() and Unfocus() are granted at once, as a device's input would grant them.
                visual.FocusChangeRequested += (sender, e) =>
                {
                    ((IElementController)visual).SetValueFromRenderer(IsFocusedKey, e.Focus);
                    e.Result = true;
                };
            }
        }

        private class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        // Animations finish at once: there is no screen to draw their frames on, so each tick
        // jumps a whole second until no animation is left.
        private class HeadlessTicker : Ticker
        {
            private bool running;

            protected override void EnableTimer()
            {
                if (running)
                {
                    return;
                }

                running = true;
                while (running)
                {
                    SendSignals(1000);
                }
            }

            protected override void DisableTimer()
            {
                running = false;
            }
        }

        // The application's storage (the image cache uses it): a folder under the temp directory.
        private class FolderStore : IIsolatedStorageFile
        {
            private readonly string root = Path.Combine(Path.GetTempPath(), "HeadlessPlatformStore");

            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));

            private string Full(string path) => Path.Combine(root, path);
        }

        private class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => false;

            public string RuntimePlatform => Name;

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread(Action action) => action();

            public Ticker CreateTicker() => new HeadlessTicker();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                using (var md5 = MD5.Create())
                {
                    var bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
                    return BitConverter.ToString(bytes).Replace("-", string.Empty).ToLowerInvariant();
                }
            }

            public Color GetNamedColor(string name) => Color.Default;

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 12;
                    case NamedSize.Large: return 22;
                    default: return 14;
                }
            }

            // Text is measured as a fixed-pitch font of its FontSize; other leaves use their requests.
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
            {
                string text = (view as Label)?.Text ?? (view as InputView)?.GetValue(Editor.TextProperty) as string ?? (view as Button)?.Text;
                double fontSize = view is IFontElement font && font.FontSize > 0 ? font.FontSize : 14;
                double width = view.WidthRequest >= 0 ? view.WidthRequest : 0;
                double height = view.HeightRequest >= 0 ? view.HeightRequest : 0;
                if (text != null || view is Label || view is InputView)
                {
                    double lineHeight = fontSize * 1.2;
                    double textWidth = (text ?? string.Empty).Length * fontSize * 0.5;
                    double maxWidth = double.IsInfinity(widthConstraint) ? textWidth : widthConstraint;
                    int lines = Math.Max(1, (int)Math.Ceiling(textWidth / Math.Max(1, maxWidth)));
                    width = Math.Max(width, Math.Min(textWidth, maxWidth));
                    height = Math.Max(height, lines * lineHeight);
                }

                return new SizeRequest(new Size(width, height));
            }

            public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
            {
                using (var client = new System.Net.Http.HttpClient())
                {
                    var response = await client.GetAsync(uri, cancellationToken).ConfigureAwait(false);
                    return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                }
            }

            public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStore();

            public void OpenUriAction(Uri uri)
            {
            }

            public void QuitApplication()
            {
            }

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ =>
                {
                    if (!callback())
                    {
                        timer.Dispose();
                    }
                }, null, interval, interval);
            }
        }
    }
}
