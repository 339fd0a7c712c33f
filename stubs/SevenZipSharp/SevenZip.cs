// Stand-in for the SevenZipSharp library (namespace SevenZip), holding only the members that
// BackupForm calls. The real library drives the Windows-only 7z.dll; this one hands the work to
// the 7z program of p7zip-full.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace SevenZip
{
    public enum OutArchiveFormat
    {
        SevenZip
    }

    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(byte percentDelta)
        {
            PercentDelta = percentDelta;
        }

        public byte PercentDelta { get; private set; }
    }

    public class FileNameEventArgs : EventArgs
    {
    }

    public class FileInfoEventArgs : EventArgs
    {
    }

    public class SevenZipCompressor
    {
        /// <summary>
        /// Nothing is loaded: the 7z program does the work.
        /// </summary>
        public static void SetLibraryPath(string libraryPath)
        {
        }

        public OutArchiveFormat ArchiveFormat { get; set; }

        public bool EncryptHeaders { get; set; }

        public event EventHandler<ProgressEventArgs> Compressing;

#pragma warning disable 67 // 7z's list of files is not read, so these are never raised.
        public event EventHandler<FileNameEventArgs> FileCompressionStarted;
#pragma warning restore 67

        public event EventHandler<EventArgs> CompressionFinished;

        public void BeginCompressDirectory(string directory, string archiveName)
        {
            BeginCompressDirectory(directory, archiveName, "");
        }

        public void BeginCompressDirectory(string directory, string archiveName, string password)
        {
            string archive = SevenZipProgram.LocalPath(archiveName);

            // 7z would add to an archive already there; the caller has agreed to replace it.
            File.Delete(archive);

            // Run in the folder, "*" stores its whole contents, hidden files included, by relative name.
            string arguments = "a -t7z -sae" + SevenZipProgram.PasswordSwitch(password) + (password != "" && EncryptHeaders ? " -mhe=on " : " ") + SevenZipProgram.Quote(archive) + " *";

            SevenZipProgram.Begin(SevenZipProgram.LocalPath(directory), arguments,
                delta => Compressing?.Invoke(this, new ProgressEventArgs(delta)),
                () => CompressionFinished?.Invoke(this, EventArgs.Empty));
        }
    }

    public class SevenZipExtractor : IDisposable
    {
        readonly string archive;
        readonly string password;

        public SevenZipExtractor(string archiveFullName) : this(archiveFullName, "")
        {
        }

        public SevenZipExtractor(string archiveFullName, string password)
        {
            archive = SevenZipProgram.LocalPath(archiveFullName);
            this.password = password;

            // A missing or unreadable archive fails here with a message that names it.
            File.OpenRead(archive).Dispose();
        }

        public event EventHandler<ProgressEventArgs> Extracting;

#pragma warning disable 67 // 7z's list of files is not read, so these are never raised.
        public event EventHandler<FileInfoEventArgs> FileExtractionStarted;
#pragma warning restore 67

        public event EventHandler<EventArgs> ExtractionFinished;

        /// <summary>
        /// True only when 7z tests the whole archive good with this password.
        /// </summary>
        public bool Check()
        {
            try
            {
                SevenZipProgram.Run(null, "t" + SevenZipProgram.PasswordSwitch(password) + " " + SevenZipProgram.Quote(archive), percent => { });
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public void BeginExtractArchive(string directory)
        {
            string arguments = "x -aoa -y" + SevenZipProgram.PasswordSwitch(password) + " " + SevenZipProgram.Quote("-o" + SevenZipProgram.LocalPath(directory)) + " " + SevenZipProgram.Quote(archive);

            SevenZipProgram.Begin(null, arguments,
                delta => Extracting?.Invoke(this, new ProgressEventArgs(delta)),
                () => ExtractionFinished?.Invoke(this, EventArgs.Empty));
        }

        /// <summary>
        /// Nothing is held open: 7z opens the archive only while it runs.
        /// </summary>
        public void Dispose()
        {
        }
    }

    static class SevenZipProgram
    {
        /// <summary>
        /// The path as this system reads it: a backslash stands for its separator.
        /// </summary>
        public static string LocalPath(string path)
        {
            return Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));
        }

        public static string Quote(string argument)
        {
            return "\"" + argument.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        public static string PasswordSwitch(string password)
        {
            return password == "" ? "" : " " + Quote("-p" + password);
        }

        /// <summary>
        /// Runs 7z to its end, handing on each percentage it reports; throws with 7z's message
        /// when it fails.
        /// </summary>
        public static void Run(string workingDirectory, string arguments, Action<int> percentReported)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("7z", "-bso0 -bsp1 " + arguments);
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardInput = true;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.WorkingDirectory = workingDirectory ?? "";

            using (Process process = Process.Start(startInfo))
            {
                // With no input, a password prompt ends at once instead of waiting.
                process.StandardInput.Close();
                var errors = process.StandardError.ReadToEndAsync();

                // The progress line is redrawn after backspaces, each time starting with "NN%".
                StringBuilder progressLine = new StringBuilder();
                int c;
                while ((c = process.StandardOutput.Read()) >= 0)
                {
                    int percent;
                    if (c == '\b' || c == '\r' || c == '\n')
                    {
                        progressLine.Clear();
                    }
                    else if (c == '%' && int.TryParse(progressLine.ToString().Trim(), out percent))
                    {
                        percentReported(percent);
                    }

                    progressLine.Append((char)c);
                }

                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new IOException("7z failed: " + errors.Result.Trim());
                }
            }
        }

        /// <summary>
        /// Runs 7z in the background; progress deltas that add up to 100, then finished (or the
        /// failure, thrown), are raised on the context current at the call.
        /// </summary>
        public static void Begin(string workingDirectory, string arguments, Action<byte> progress, Action finished)
        {
            SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();

            Thread thread = new Thread(() =>
            {
                int reached = 0;
                Exception failure = null;
                try
                {
                    Run(workingDirectory, arguments, percent =>
                    {
                        if (percent > reached)
                        {
                            byte delta = (byte)(percent - reached);
                            reached = percent;
                            context.Post(state => progress(delta), null);
                        }
                    });
                }
                catch (Exception ex)
                {
                    failure = ex;
                }

                context.Post(state =>
                {
                    if (failure != null)
                    {
                        throw failure;
                    }

                    if (reached < 100)
                    {
                        progress((byte)(100 - reached));
                    }

                    finished();
                }, null);
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
