using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Ixlerex.AutoUpdateStarter
{
    /// <summary>
    /// Updater that stops the running "Atenea" process, moves everything under the update folder
    /// beside this executable into that folder, deletes the update folder once all of it has
    /// moved and restarts "Atenea.exe".
    /// </summary>
    public class AutoUpdateStarter
    {
        // Set when a file or folder of the update could not be moved.
        private bool moveFailed = false;

        public AutoUpdateStarter()
        {
            StartProcessAndWait();
        }

        [STAThread]
        static void Main(string[] args)
        {
            new AutoUpdateStarter();
        }

        private void StartProcessAndWait()
        {                      
         
                Process[] procs = Process.GetProcesses();
                foreach (Process p in procs)
                {
                    try
                    {
                        if (p.ProcessName == "Atenea")
                        {
                            // Killing and waiting for exit releases the file locks on the files about
                            // to be replaced; any process named "Atenea" is stopped, not just one.
                            p.Kill();
                            p.WaitForExit();
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // The process exited after the list was taken, as Atenea does once it
                        // has started this helper.
                    }
                }
                // With no update folder, nothing is moved and the application is not restarted;
                // the helper just exits.
                if(Directory.Exists(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\update\\"))
                {

                    moveDirectoryFiles(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\update\\", Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location));
                    // The recursive delete also removes skipped files, such as a staged
                    // "Updater.exe"; after a failed move the folder is kept with what did not move.
                    if (!moveFailed)
                        Directory.Delete(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\update\\", true);
                    try
                    {
                        // The relative name resolves against the current working directory, not
                        // the install folder, so a start from elsewhere can fail; any failure is
                        // swallowed.
                        ProcessStartInfo startInfo = new ProcessStartInfo("Atenea.exe");   
                        Process.Start(startInfo);                        
                    }   
                    catch(Exception)
                    {}
                }
                Application.Exit();
        }

        private void moveDirectoryFiles(string stSourcePath, string stDestPath)
        {
            // Stores File Names
            string stFileName;

            // Stores Folder Names
            string stFolderName;

            // Both paths get a trailing separator so file and folder names can be appended by
            // plain concatenation.
            if (stSourcePath.EndsWith("" + Path.DirectorySeparatorChar) == false)
                stSourcePath = stSourcePath + Path.DirectorySeparatorChar;

            if (stDestPath.EndsWith("" + Path.DirectorySeparatorChar) == false)
                stDestPath = stDestPath + Path.DirectorySeparatorChar;

            // Get Files in "SourcePath"
            string[] stFiles = Directory.GetFiles(stSourcePath);

            foreach (string stFile in stFiles)
            {
                // Get File Name
                stFileName = Path.GetFileName(stFile);
                // "Updater.exe" is never moved, so the running updater is not overwritten.
                if (stFileName != "Updater.exe")
                {
                try
                {
                    // File.Move will not overwrite an existing file, so the target is deleted
                    // first.
                    if (File.Exists(stDestPath + stFileName))
                    { File.Delete(stDestPath + stFileName); }

                    File.Move(stSourcePath + stFileName, stDestPath + stFileName);



                    // Catch Exception
                }
                catch (Exception)
                {
                    // A file that fails to move is left behind and the loop continues with the
                    // next one.
                    moveFailed = true;
                }
                }
            }
            

            // Get Directories in "SourcePath"
            string[] stDirectories = Directory.GetDirectories(stSourcePath);

            foreach (string stDirectory in stDirectories)
            {
                //Get Folder Name
                stFolderName = Path.GetFileName(stDirectory);

                // A failure in one subfolder skips only that subfolder; its siblings are still
                // processed.
                try
                {
                    // Check Whether Directory Exits
                    if (!Directory.Exists(stDestPath + stFolderName))
                    {
                        // If Directory Doesn't Exists Create It
                        Directory.CreateDirectory(stDestPath + stFolderName);
                    }

                    // Use Recurrency To Move Folders And Files
                    moveDirectoryFiles(stSourcePath + stFolderName, stDestPath + stFolderName);

                    // Catch Exception
                }
                catch (Exception)
                {
                    moveFailed = true;
                }
            }
        }
    }
}
