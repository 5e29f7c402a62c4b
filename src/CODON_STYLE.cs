/*
 * Byte enum naming two codon kinds: Met at 0 and Stop at 1.
 */
using PVS;
using System.Xml.Serialization;

namespace FSFinder {
    public enum CODON_STYLE : byte { Met = 0, Stop = 1 }

}
