/*
 * Declares flag enums for gene open modes and for positional relations between structures. It also
 * declares a fixed-layout start/end pair and two small interfaces: one for model display controls
 * and one for anything sortable by an integer key.
 */
using PVS;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace FSFinder
{
    /// <summary>
    /// Bit flags meant to be combined. Named composites share values: GENE_IN_PRFB and
    /// GENE_IN_VIRUS are both 65, and LINEAR equals PLUS_STRAND.
    /// </summary>
    public enum OPEN_MODE
    {
        FALSE_OF_OPEN_MODE = 0,
        FS_GENE = 1,
        OTHER_GENE = 2,
        PLUS_STRAND = 4,
        MINUS_STRAND = 8,
        /// <summary>
        /// 左右の外からはみ出ていない遺伝子。
        /// </summary>
        FULL = 16,                                                 // 0x10
        /// <summary>
        /// 左右の外からはみ出た遺伝子。
        /// </summary>
        PATIAL = 32,                                               // 0x20
        OVERLAP_RIGHT_CROSS = 64,                                // 遺伝子の終わりが遺伝子を右にはみ出して重なっている
                                                                        // 重なっているだけでクロスするとは限らない


        /// <summary>
        /// 遺伝子が部分的に重なっていることを示す値
        /// </summary>
        OVERLAP_INNER = 128,                                     // 0x80
        /// <summary>
        /// FS_GENE with OVERLAP_INNER gives 129.
        /// </summary>
        GENE_IN_DNAX = FS_GENE | OVERLAP_INNER,
        GENE_IN_PRFB = FS_GENE | OVERLAP_RIGHT_CROSS,
        GENE_IN_VIRUS = FS_GENE | OVERLAP_RIGHT_CROSS,
        GENE_IN_OAZ = OTHER_GENE | OVERLAP_RIGHT_CROSS,
        GENE_IN_BACTERIA = OTHER_GENE | OVERLAP_RIGHT_CROSS,
        LINEAR = PLUS_STRAND,
        REVER_COMPLE = MINUS_STRAND,
        SSCODON = 256,
        CIRCLE = 512,
        COMPLET_OVERLAP = 1024,
        /// <summary>
        /// LINEAR with SSCODON gives 260.
        /// </summary>
        Analysis = LINEAR | SSCODON

    }

    /// <summary>
    /// Single-bit relations run from 1 up to 1 &lt;&lt; 23; the members after PKTYPE_HHH_TWISTED
    /// are unions of those bits.
    /// </summary>
    public enum PosRelation
    {
        NUN = 0,
        INNER = 1,
        UPPER = 2,
        EQUAL = 4,
        LEFT_OUT = 8,
        RIGHT_OUT = 16,
        LEFT_CROSS = 32,
        RIGHT_CROSS = 64,
        NO_CROSS = 128,
        ROOT = 256,
        HIDDEN = 512,
        UNPAIRED = 1024,
        MISSING = 2048,
        STRAND = 4096,
        STRAND_TERM = 8192,
        TEMP_PK_OUTER = 16384,
        TEMP_PK_STEM_OPEN = 32768,
        TEMP_PK_STEM_CLOSE = 65536,
        TEMP_PK_LOOP = 131072,
        TEMP_OUTER = 262144,
        TEMP_STEM_OPEN = 524288,
        TEMP_STEM_CLOSE = 1048576,
        TEMP_LOOP = 2097152,
        PKTYPE_HHH_EXTENDED = 4194304,
        PKTYPE_HHH_TWISTED = 8388608,
        TEMP_PK_STEM = TEMP_PK_STEM_OPEN | TEMP_PK_STEM_CLOSE,
        TEMP_PK_INNER = TEMP_PK_STEM | TEMP_PK_LOOP,
        TEMP_STEM = TEMP_STEM_OPEN | TEMP_STEM_CLOSE,
        TEMP_INNER = TEMP_STEM | TEMP_LOOP,
        TEMP = STRAND | STRAND_TERM | TEMP_PK_STEM_OPEN | TEMP_PK_STEM_CLOSE | TEMP_PK_LOOP | TEMP_OUTER | TEMP_INNER,
        /// <summary>
        /// BOTH_CROSS is declared below but still resolves here, because enum members may refer to
        /// later members; it contributes 96.
        /// </summary>
        TEMP_INNER_STRUCTURE = TEMP_INNER | TEMP_PK_INNER | STRAND | STRAND_TERM | BOTH_CROSS,
        BOTH_CROSS = LEFT_CROSS | RIGHT_CROSS,
        ILLEGAL_CHILD = BOTH_CROSS | HIDDEN | STRAND | STRAND_TERM,
        SHOWED_TOP_STRUCTRE = TEMP_PK_OUTER | NO_CROSS | ROOT,
        DEFAULT_HIDE = STRAND_TERM | TEMP_PK_OUTER | TEMP_PK_INNER | TEMP_OUTER | TEMP_INNER,
        /// <summary>
        /// OVERLAPED, OVERED and IN reuse existing bits, so OVERLAPED equals RIGHT_CROSS and IN is
        /// 3.
        /// </summary>
        OVERLAPED = RIGHT_CROSS,
        OVERED = INNER,
        IN = INNER | UPPER
    }

    /// <summary>
    /// Explicit offsets put start at byte 0 and end at byte 4, giving an 8-byte layout of two
    /// consecutive 32-bit ints.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct Fsfinder_Gene
    {
        [FieldOffset(0)]
        public int start;
        [FieldOffset(4)]
        public int end;
    }


    /// <summary>
    /// FSFinderのモデル出力ユーザーコントロールのインターフェイスです。
    /// </summary>
    public interface IModelUC
    {
        void setModel(ModelEditor Model);
    }
}

namespace PVS
{
    /// <summary>
    /// Supplies the integer key used for sorting. FSXMLResult returns its common-signal start, and
    /// ModelNMatch returns its main match's start.
    /// </summary>
    public interface IforSort
    {
        int getSortValue();
    }

    public enum StemSide
    {
        OPEN, CLOSE
    }
}
