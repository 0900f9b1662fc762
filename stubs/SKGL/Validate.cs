// Stand-in for the SKGL licence-key validator, which NuGet does not serve here. It accepts no
// key at all: every key is invalid, not bound to this machine and expired.
using System;

namespace SKGL
{
    public class Validate
    {
        public string secretPhase { get; set; }

        public string Key { get; set; }

        public bool IsValid { get { return false; } }

        public bool IsOnRightMachine { get { return false; } }

        public bool IsExpired { get { return true; } }

        public DateTime CreationDate { get { return DateTime.MinValue; } }

        public DateTime ExpireDate { get { return DateTime.MinValue; } }

        public int DaysLeft { get { return 0; } }

        /// <summary>
        /// A stable number computed from this machine's name.
        /// </summary>
        public int MachineCode
        {
            get
            {
                int code = 0;
                foreach (char c in Environment.MachineName.ToUpperInvariant())
                {
                    code = unchecked(code * 31 + c);
                }
                return Math.Abs(code % 100000);
            }
        }
    }
}
