using System.Diagnostics;

namespace AggiornoSetup
{
    class Process
    {
        /// <summary>
        /// Executes a process.
        /// </summary>
        /// <param name="command">The command to execute.</param>
        /// <param name="arguments">The arguments to the command.</param>
        public static void Execute(string command, string arguments)
        {
            Execute(command, arguments, string.Empty);
        }

        /// <summary>
        /// Executes a process.
        /// </summary>
        /// <param name="command">The command to execute.</param>
        /// <param name="arguments">The arguments to the command.</param>
        /// <param name="workingDir">The working directory.</param>
        public static void Execute(string command,string arguments,string workingDir)
        {
            using (System.Diagnostics.Process process = new System.Diagnostics.Process())
            {
                // Configure the process using the StartInfo properties.
                process.StartInfo.CreateNoWindow=true;
                // UseShellExecute must be false for CreateNoWindow to take effect and for the file
                // to be started directly.
                process.StartInfo.UseShellExecute=false;
                process.StartInfo.FileName=command;
                process.StartInfo.Arguments=arguments;
                // An empty working directory leaves the default, which is the current directory of
                // the setup process.
                if (workingDir.Length>0)
                {
                    process.StartInfo.WorkingDirectory=workingDir;
                }
                System.Console.WriteLine("Running: {0} {1}", command, arguments);
                // Blocks until the program exits; its exit code is not checked, so a failing
                // helper goes unnoticed.
                process.Start();
                //Waits for the process to exit.
                process.WaitForExit();
            }
        }
    }
}
