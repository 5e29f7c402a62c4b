/*
 * Holds editable, XML-serializable model definitions and converts them to and from search models.
 * UnivModelEditor keeps a name, a pivot index (mainLevel), two frame-shift flags and an ordered
 * list of ModelEditor components. Its getModel drops invalid components and sets each kept one's
 * relation from its place relative to the pivot. The editor subclasses keep numeric settings as
 * strings, which isCorrectModel checks before getModel parses them. Constructors taking an
 * FSUnivModel or UnivModel convert in the other direction.
 */
using System;
using PVS;
using System.Xml.Serialization;

namespace FSFinder {
    /// <summary>
    /// Frame bits: BOTH is 5, and the ORF names are aliases of the three single frames.
    /// </summary>
    public enum FrameType : byte { NUN = 0, MINUS1_FRAME = 1, ZERO_FRAME = 2, PLUS1_FRAME = 4, BOTH = MINUS1_FRAME | PLUS1_FRAME, ORF_1 = MINUS1_FRAME, ORF_2 = ZERO_FRAME, ORF_3 = PLUS1_FRAME }

    /// <summary>
    /// How a component relates to its neighbours; the pivot is SINGLE.
    /// </summary>
    public enum FSModelRelated : byte { SINGLE = 0, PREV_RELATED = 1, NEXT_RELATED = 2, NUN = SINGLE }

    /// <summary>
    /// STEM_AND_PSEUDONOT is 3, both bits set.
    /// </summary>
    public enum RNAStrType : byte { NUN = 0, STEM = 1, PSEUDONOT = 2, STEM_AND_PSEUDONOT = STEM | PSEUDONOT }

    /// <summary>
    /// Values run 0 to 4 in declaration order, so Count is 4 and Signal is 3.
    /// </summary>
    public enum FSModelType : byte { NUN, Pattern, RNA_structure, Signal, Count }
    public class UnivModelEditor
    {
        [XmlElement("Model_name")]
        public string name;
        [XmlElement("Pivot_model")]
        public int mainLevel = 0;
        [XmlElement("Overlap_with_Minus1Frame")]
        public bool minusShift = false;
        [XmlElement("Overlap_with_Plus1Frame")]
        public bool plusShift = false;
        [XmlArray("Components")]
        [XmlArrayItem(typeof(RNAStructureEditor), ElementName = "RNA_structure_type")]
        [XmlArrayItem(typeof(PatternEditor), ElementName = "Pattern_type")]
        [XmlArrayItem(typeof(CounterEditor), ElementName = "Counter_type")]
        [XmlArrayItem(typeof(SignalEditor), ElementName = "Signal_type")]
        public ModelEditor[] models;
        /// <summary>
        /// New editors start with the minus-one shift on and no components. XmlSerializer also
        /// calls this constructor, so XML without Overlap_with_Minus1Frame leaves minusShift true.
        /// </summary>
        public UnivModelEditor()
        {
            minusShift = true;
            this.name = "new model";
            this.models = new ModelEditor[0];
        }
        /// <summary>
        /// Splits overlapFrame into the two bools and converts each component through
        /// ModelManage.getModelEditor.
        /// </summary>
        public UnivModelEditor(UnivModel um)
        {
            this.name = um.name;
            this.mainLevel = um.mainLevel;
            this.minusShift = (um.overlapFrame & FrameType.MINUS1_FRAME) != 0;
            this.plusShift = (um.overlapFrame & FrameType.PLUS1_FRAME) != 0;
            this.models = new ModelEditor[um.models.Length];
            for (int i = 0; i < um.models.Length; i++)
            {
                this.models[i] = ModelManage.getModelEditor(um.models[i]);
            }
        }

        public override string ToString()
        {
            return this.name;
        }

        public UnivModel getModel()
        {
            // Rebuilds the frame flags: neither bool gives NUN, and both give BOTH.
            FrameType overlapFrame = FrameType.NUN;
            if (minusShift)
                overlapFrame |= FrameType.MINUS1_FRAME;
            if (plusShift)
                overlapFrame |= FrameType.PLUS1_FRAME;
            // The first pass counts valid components and shifts the pivot. For example, with
            // components valid, invalid, pivot at index 2, valid, the count is 3 and the pivot
            // becomes 1.
            int validatedModels = 0;
            // The pivot's index in the result: each dropped component before it moves it down.
            int pivot = this.mainLevel;
            for (int i = 0; i < models.Length; i++)
            {
                if (models[i].isCorrectModel())
                    validatedModels++;
                else if (i < mainLevel)
                    pivot--;
            }

            // The second pass builds the kept components. If the component at mainLevel is itself
            // invalid, it is dropped like any other and none is built as SINGLE.
            FSUnivModel[] ums = new FSUnivModel[validatedModels];
            validatedModels = 0;
            for (int i = 0; i < models.Length; i++)
            {
                if (models[i].isCorrectModel())
                {
                    // Components before the pivot relate to the next component, those after to the
                    // previous one; mainLevel is compared with the original index, and pivot gives
                    // its place among the components kept.
                    if (i < mainLevel)
                        ums[validatedModels++] = this.models[i].getModel(FSModelRelated.NEXT_RELATED);
                    else
                        if (i > mainLevel)
                            ums[validatedModels++] = this.models[i].getModel(FSModelRelated.PREV_RELATED);
                    else
                    {
                        // The pivot is built as SINGLE with both spacer bounds forced to 0.
                        ums[validatedModels] = this.models[i].getModel(FSModelRelated.SINGLE);
                        ums[validatedModels].spacerMax = 0;
                        ums[validatedModels++].spacerMin = 0;
                    }
                }
            }

            return new UnivModel(this.name, pivot, overlapFrame, ums);
        }

        #region add and delete.
        public void add(ModelEditor me, int insertIndex)
        {
            // An insert at or before the pivot moves the pivot up by one, so it stays on the same
            // model; the first model of an empty list becomes the pivot at 0.
            if (insertIndex <= mainLevel && models.Length > 0)
                this.mainLevel++;
            // ModelManage.insertArrayItem receives a fresh array one slot longer to fill.
            this.models = (ModelEditor[])ModelManage.insertArrayItem(this.models, new ModelEditor[models.Length + 1], me, insertIndex);
        }
        public void delete(int delIndex)
        {
            // Deleting the pivot or an earlier component moves mainLevel down, clamped at 0, so an
            // earlier delete leaves the pivot on the same model.
            if (delIndex <= mainLevel)
            {
                this.mainLevel--;
                if (mainLevel < 0)
                    mainLevel = 0;
            }
            // ModelManage.delArrayItem receives a fresh array one slot shorter.
            this.models = (ModelEditor[])ModelManage.delArrayItem(this.models, new ModelEditor[models.Length - 1], delIndex);
        }
        #endregion
    }
    /// <summary>
    /// Base for the component editors. Its defaults return null, NUN, empty text and false, so a
    /// bare ModelEditor never passes isCorrectModel and getModel always skips it. Each subclass
    /// hands Spacer to setSpacers on the model it builds.
    /// </summary>
    public class ModelEditor
    {
        public string Spacer;

        public virtual FSUnivModel getModel(FSModelRelated related)
        {
            return null;
        }
        public virtual FSModelType getModelType()
        {
            return FSModelType.NUN;
        }
        public virtual string getSubscription()
        {
            return "";
        }
        public virtual bool isCorrectModel()
        {
            return false;
        }
    }
    public class RNAStructureEditor : ModelEditor
    {
        [XmlElement("Stem_Loop")]
        public bool stem;
        public string stemMax;
        public string loopMax;
        [XmlElement("Pseudoknot")]
        public bool pseudoknot;
        [XmlElement("Stem1_size_max")]
        public string stem1Max;
        [XmlElement("Stem2_size_max")]
        public string stem2Max;
        [XmlElement("Loop1_size_max")]
        public string pkLoop1Max;
        [XmlElement("Loop2_size_max")]
        public string pkLoop2Max;
        [XmlElement("Loop3_size_max")]
        public string pkLoop3Max;
        public RNAStructureEditor()
        {
        }
        /// <summary>
        /// Reads the structure bits and sizes back into editor fields, formatting the numbers as
        /// strings.
        /// </summary>
        public RNAStructureEditor(FSUnivModel fsm)
        {
            this.Spacer = fsm.getSpacerString();
            RNAStructureModel rnaStructM = (RNAStructureModel)fsm;
            this.stem = (rnaStructM.sndstrType & RNAStrType.STEM) != 0;
            this.pseudoknot = (rnaStructM.sndstrType & RNAStrType.PSEUDONOT) != 0;
            this.pkLoop1Max = rnaStructM.pkLoop1Max.ToString();
            this.pkLoop2Max = rnaStructM.pkLoop2Max.ToString();
            this.pkLoop3Max = rnaStructM.pkLoop3Max.ToString();
            this.stem1Max = rnaStructM.stem1Max.ToString();
            this.stem2Max = rnaStructM.stem2Max.ToString();
        }
        public override FSUnivModel getModel(FSModelRelated related)
        {
            // Each selected kind adds its bit: stem alone gives STEM, and both give
            // STEM_AND_PSEUDONOT.
            RNAStrType type = RNAStrType.NUN;
            if (stem)
                type |= RNAStrType.STEM;
            if (pseudoknot)
                type |= RNAStrType.PSEUDONOT;
            RNAStructureModel rsm = new RNAStructureModel(related, type);
            // isCorrectModel has checked that every size field holds a number.
            rsm.stem1Max = int.Parse(stem1Max);
            rsm.stem2Max = int.Parse(stem2Max);
            rsm.pkLoop1Max = int.Parse(pkLoop1Max);
            rsm.pkLoop2Max = int.Parse(pkLoop2Max);
            rsm.pkLoop3Max = int.Parse(pkLoop3Max);
            rsm.setSpacers(this.Spacer);
            return rsm;
        }
        public override FSModelType getModelType() { return FSModelType.RNA_structure; }
        public override string getSubscription()
        {
            if(stem && pseudoknot)
                return "Stem\nPseudoknot";
            if (stem)
                return "Stem";
            if (pseudoknot)
                return "Pseudoknot";
            // Returned when neither kind is chosen, the same case isCorrectModel rejects.
            return "nun";
        }
        /// <summary>
        /// Valid only if at least one structure kind is chosen and every size field that getModel
        /// parses holds a number.
        /// </summary>
        public override bool isCorrectModel()
        {
            if(!this.stem && !this.pseudoknot)
                return false;
            int size;
            foreach (string max in new string[] { stem1Max, stem2Max, pkLoop1Max, pkLoop2Max, pkLoop3Max })
                if (!int.TryParse(max, out size))
                    return false;
            return true;
        }
    }
    public class PatternEditor : ModelEditor
    {
        [XmlElement("Pattern")]
        public string pattern = "";
        [XmlElement("Pattern_match")]
        public string match = "";
        [XmlArray("Exceptions")]
        [XmlArrayItem("Exception")]
        public string[] exceptions;
        public PatternEditor()
        {
        }
        public PatternEditor(FSUnivModel fsm)
        {
            this.Spacer = fsm.getSpacerString();
            PatternModel pMemm = (PatternModel)fsm;
            this.pattern = pMemm.getPatternString();
            this.match = pMemm.getPatternMatch();
            this.exceptions = pMemm.getPatternException();
        }
        public override FSUnivModel getModel(FSModelRelated related)
        {
            PatternModel pm = new PatternModel(related, this.pattern, this.match, this.exceptions);
            pm.setSpacers(this.Spacer);
            return pm;
        }
        public override FSModelType getModelType() { return FSModelType.Pattern; }
        /// <summary>
        /// Collects the distinct non-comma characters of the pattern in order of first appearance;
        /// for example, "A,B,A" gives "AB". A null pattern gives an empty string.
        /// </summary>
        public string getPatternChars()
        {
            string result = "";
            if(pattern == null)
                return result;

            for (int i = 0; i < pattern.Length; i++)
            {
                if ((pattern[i]) != ',')
                {
                    int j = result.Length - 1;
                    for (; j >= 0; j--)
                    {
                        if ((pattern[i]) == result[j])
                            break;
                    }
                    if (j < 0)
                        result += pattern[i];
                }
            }
            return result;

        }
        /// <summary>
        /// Builds the pattern, then a line with the pattern characters followed by "= " and the
        /// match, then one "≠ " line per exception. For example, "X,Y" with match "AA" gives
        /// "X,Y\nXY= AA".
        /// </summary>
        public override string getSubscription()
        {
            string result = "" + this.pattern;
            string chars = getPatternChars();
            int i = 0;
            result += "\n" + chars + "= " + this.match;
            if (exceptions == null)
                return result;
            for (; i < this.exceptions.Length; i++)
            {
                result += "\n" + chars + "≠ " + exceptions[i];
            }
            return result;
        }
        public override bool isCorrectModel()
        {
            // Pattern and match must be non-empty; exceptions may be null.
            if (pattern == "" || pattern == null || match == "" ||match == null)
                return false;
            return true;
        }
    }
    public class SignalEditor : ModelEditor
    {
        [XmlArray("Signals")]
        [XmlArrayItem(ElementName = "Signal")]
        public string[] match;
        public SignalEditor()
        {
        }
        public SignalEditor(FSUnivModel fsm)
        {
            this.Spacer = fsm.getSpacerString();
            SignalModel bofm = (SignalModel)fsm;
            // The model's getSubscription supplies the signal strings kept in match.
            this.match = bofm.getSubscription();
        }
        public override FSUnivModel getModel(FSModelRelated related)
        {
            SignalModel bm = new SignalModel(related, match);
            bm.setSpacers(this.Spacer);
            return bm;
        }
        public override FSModelType getModelType() { return FSModelType.Signal; }
        /// <summary>
        /// Joins the signals with newlines and no trailing newline; null gives an empty string.
        /// </summary>
        public override string getSubscription()
        {
            string result = "";
            if(match == null)
                return result;
            for (int i = 0; i < match.Length; i++)
            {
                if (i != 0)
                    result += "\n" + match[i];
                else
                    result += match[i];
            }
            return result;
        }
        /// <summary>
        /// Only the list is checked: it must be non-null and non-empty, and its entries are not
        /// examined.
        /// </summary>
        public override bool isCorrectModel()
        {
            if (match == null)
                return false;
            if (match.Length == 0)
                return false;
            return true;
        }
    }
    public class CounterEditor : ModelEditor
    {
        public string Range = "";
        [XmlArray("Counters")]
        [XmlArrayItem(ElementName = "Counter")]
        public string[] counters;
        public CounterEditor()
        {
        }
        public CounterEditor(FSUnivModel fsm)
        {
            this.Spacer = fsm.getSpacerString();
            CounterModel cm = (CounterModel)fsm;
            // The model's length is stored as text in Range.
            this.Range = cm.length.ToString();
            this.counters = cm.getSubscription();
        }
        public override FSUnivModel getModel(FSModelRelated related)
        {
            // isCorrectModel has checked that Range parses as an int.
            CounterModel cm = new CounterModel(related, int.Parse(this.Range), this.counters);
            cm.setSpacers(this.Spacer);
            return cm;
        }
        public override FSModelType getModelType() { return FSModelType.Count; }
        public override string getSubscription()
        {
            if(Range == null)
                return "";
            // For example, Range "30" with counters a and b gives "in 30nt\n#a\n#b".
            string result = "in "+Range+"nt";
            if(counters == null)
                return result;
            for (int i = 0; i < counters.Length; i++)
            {
                result += "\n#" + counters[i];
            }
            return result;
        }
        /// <summary>
        /// Range must parse as an int, and at least one counter must be present.
        /// </summary>
        public override bool isCorrectModel()
        {
            int range;
            if (!int.TryParse(Range, out range))
                return false;
            if (counters == null || counters.Length == 0)
                return false;
            return true;
        }
    }
}
