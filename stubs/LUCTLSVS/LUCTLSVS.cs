// Stand-in for the LUCTLSVS service, which LNMNTSVS sends its alerts to: it serves the pipe
// unitctrlsvc\VelritoDefaultPipeName and prints each message it receives, decoded as Shift-JIS,
// one connection after another.
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace LUCTLSVS
{
    public static class Program
    {
        public static void Main()
        {
            using (var pipe = new NamedPipeServerStream(@"unitctrlsvc\VelritoDefaultPipeName", PipeDirection.In))
            {
                while (true)
                {
                    pipe.WaitForConnection();
                    var reader = new StreamReader(pipe, Encoding.GetEncoding("shift_jis"));
                    Console.Write(reader.ReadToEnd());
                    Console.Out.Flush();
                    pipe.Disconnect();
                }
            }
        }
    }
}
