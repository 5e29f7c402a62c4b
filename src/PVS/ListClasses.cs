/*
 * Provides a doubly linked list with sentinel nodes, node types for stem-loop spans, and an
 * in-place quicksort keyed by getSortValue. StemLoopBase describes a span start..end: its opening
 * arm is the first stemSize positions and its closing arm the last stemSize. Its helpers classify
 * positions and overlaps. List links ListBase nodes themselves, so a node sits in one chain at a
 * time, and plain objects are wrapped in ListItem. Sort.sortStemLoop copies a List's nodes to an
 * array, sorts them by start and relinks them in that order.
 */
using System; 
using System.Collections.Generic; 

namespace PVS 
{ 
    /** 리스트 자료구조 representation을 단순하게 구현해보려던 클래스들이다. 
	 * 클래스 간 추상화가 잘 되지 못했다는 면에서 FSFinder 어셈블리 개발 과정에서 
	 * 만들어졌던 그저 그런 라이브러리 클래스들. */
    public class ListBase : IforSort {
        /// <summary>
        /// Public link fields, rewritten by List's insert, remove, hide and swap.
        /// </summary>
        public ListBase prev, next;
        public virtual Int32 getSortValue()
        {
            return 0;
        }
    }

    public class StemLoopBase : ListBase
    {
        /// <summary>
        /// Example: start 10, end 40 and stemSize 5 give opening arm 10..14 (opEnd 14), closing arm
        /// 36..40 (clEnd 36) and inner region 15..35 (opOut 15, clOut 35).
        /// </summary>
        public Int32 start, end, stemSize;

        public StemLoopBase(){	}
        public StemLoopBase(Int32 startIdx, Int32 endIdx, Int32 stemSizeValue)
        {
            this.start = startIdx;
            this.end = endIdx;
            this.stemSize = stemSizeValue;
        }
        public StemLoopBase(StemLoopBase slb)
        {
            this.start = slb.start;
            this.end = slb.end;
            this.stemSize = slb.stemSize;
        }
        /// <summary>
        /// True when an arm of sloop shares bases with an arm of this loop (the two stems crush);
        /// false when each arm of one lies apart from both arms of the other.
        /// </summary>
        public bool isCrushTo(StemLoopBase sloop)
        {
            // Each arm becomes its own span with stemSize 0. With stemSize 0, both arms shrink to
            // the single positions start and end.
            StemLoopBase openStem_peri = new StemLoopBase(this.start, this.opEnd(), 0);
            StemLoopBase closeStem_peri = new StemLoopBase(this.clEnd(), this.end, 0);
            // Any relation other than LEFT_OUT or RIGHT_OUT means the arm of sloop shares at least
            // one position with this arm.
            if ((openStem_peri.getPosRelation(sloop.start, sloop.opEnd()) &
                    (
                    FSFinder.PosRelation.LEFT_CROSS |
                    FSFinder.PosRelation.RIGHT_CROSS |
                    FSFinder.PosRelation.INNER |
                    FSFinder.PosRelation.UPPER |
                    FSFinder.PosRelation.EQUAL
                ))
                != 0)
            { return true; }
            if ((openStem_peri.getPosRelation(sloop.clEnd(), sloop.end) &
                (
                FSFinder.PosRelation.LEFT_CROSS |
                FSFinder.PosRelation.RIGHT_CROSS |
                FSFinder.PosRelation.INNER |
                FSFinder.PosRelation.UPPER |
                FSFinder.PosRelation.EQUAL
            ))
                != 0)
            { return true; }
            if ((closeStem_peri.getPosRelation(sloop.start, sloop.opEnd()) &
                (
                FSFinder.PosRelation.LEFT_CROSS |
                FSFinder.PosRelation.RIGHT_CROSS |
                FSFinder.PosRelation.INNER |
                FSFinder.PosRelation.UPPER |
                FSFinder.PosRelation.EQUAL
            ))
                != 0)
            { return true; }
            if ((closeStem_peri.getPosRelation(sloop.clEnd(), sloop.end) &
                (
                FSFinder.PosRelation.LEFT_CROSS |
                FSFinder.PosRelation.RIGHT_CROSS |
                FSFinder.PosRelation.INNER |
                FSFinder.PosRelation.UPPER |
                FSFinder.PosRelation.EQUAL
            ))
                != 0)
            { return true; }
            return false;
        }

        /* 참조 구조체의 길이를 얻는 메소드이다. */
        public Int32 length()
        {
            // Inclusive: 10..40 gives 31.
            return this.end - this.start + 1;
        }

        /* 현재 객체와 Argument 객체의 관계를 얻은 후 true false 값으로 리턴해주는
         * 유틸리티 메소드이다. */
        public bool isConnectedChildOf(StemLoopBase Parent)
        {
            // Both casts throw InvalidCastException unless the objects are StemLoop instances.
            StemLoop stemParent = (StemLoop)Parent;
            StemLoop _this = (StemLoop)this;
            // True only when this spans exactly Parent's inner region, e.g. 15..35 for a parent
            // 10..40 with stemSize 5.
            if (_this.start == stemParent.opOut() && _this.end == stemParent.clOut())
            {
                return true;
            }
            return false;
        }
        public Int32 opEnd()
        {
            if (stemSize == 0)
            {
                return start;
            }
            return stemSize + start - 1;
        }
        public Int32 clEnd()
        {
            if (stemSize == 0)
            {
                return end;
            }
            return end - stemSize + 1;
        }
        public Int32 opOut()
        {
            // First position after the opening arm; clOut is the last position before the closing
            // arm.
            return stemSize + start;
        }
        public Int32 clOut()
        {
            return end - stemSize;
        }
        /// <summary>
        /// Both ends are inclusive.
        /// </summary>
        public bool isInclude(Int32 index)
        {
            if (end < index)
            {
                return false;
            }
            if (start > index)
            {
                return false;
            }
            return true;
        }
        public bool isIncludeInRegion(Int32 index)
        {
            // The locals shadow the fields, so a reversed span (start greater than end) is tested
            // as if it were ordered.
            Int32 start = this.start;
            Int32 end = this.end;
            if (this.start > this.end)
            {
                start = this.end;
                end = this.start;
            }
            if (end < index)
            {
                return false;
            }
            if (start > index)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// True for index in [start, opOut) or (clOut, end]. With 10..40 and stemSize 5, 12 and 38
        /// are true and 25 is false. With stemSize 0, opOut equals start and clOut equals end, so
        /// no index is in a stem.
        /// </summary>
        public bool isInStem(Int32 index)
        {
            if (start > index)
            {
                return false;
            }
            if (opOut() > index)
            {
                return true;
            }
            if (end < index)
            {
                return false;
            }
            if (clOut() < index)
            {
                return true;
            }
            return false;
        }
        public FSFinder.PosRelation getPosRelation(StemLoopBase rnastem)
        {
            return getPosRelation(rnastem.start, rnastem.end);
        }
        /// <summary>
        /// Classifies the span startIdx..endIdx against this span, testing the cases in order. For
        /// this = 10..40: (10, 40) is EQUAL, (1, 5) LEFT_OUT, (12, 30) INNER, (12, 50) RIGHT_CROSS,
        /// (5, 20) LEFT_CROSS and (5, 45) UPPER.
        /// </summary>
        public FSFinder.PosRelation getPosRelation(Int32 startIdx, Int32 endIdx) 
        {
            if (startIdx == this.start && endIdx == this.end)
            {
                return FSFinder.PosRelation.EQUAL;
            }
            else if (endIdx < this.start)
            {
                return FSFinder.PosRelation.LEFT_OUT;
            }
            else if (startIdx > this.end)
            {
                return FSFinder.PosRelation.RIGHT_OUT;
            }
            else if (this.start <= startIdx)
            {
                // The span starts at or after this.start; sharing the end, as in (12, 40), still
                // counts as INNER.
                if (this.end < endIdx)
                {
                    return FSFinder.PosRelation.RIGHT_CROSS;
                }
                else
                {
                    return FSFinder.PosRelation.INNER;
                }
            }
            else
            {
                // The span starts before this.start; ending exactly at this.end, as in (5, 40),
                // gives UPPER.
                if (this.end > endIdx)
                {
                    return FSFinder.PosRelation.LEFT_CROSS;
                }
                else
                {
                    return FSFinder.PosRelation.UPPER;
                }
            }
        }
        public bool isEmpty() 
        {
            // A one-position span with start equal to end is not empty.
            if (end < start)
            {
                return true;
            }
            return false;
        }
        public String getStartToEnd(Int32 startVal)
        {
            // Adds the offset to both ends: startVal 100 with 10..40 gives "110  to  140".
            Int32 a_start = startVal + start;
            Int32 a_end = startVal + end;
            return a_start.ToString() + "  to  " + a_end.ToString();
        }
        public override Int32 getSortValue()
        {
            return start;
        }
    }

    /** 스템헤어핀을 나타낼 때 사용하는 클래스이다. */
    public class StemLoop : StemLoopBase
    {
        public Int32 inclusionDepth; // 뿌리 루프에서부터 이 루프까지떨어진 정도
        public Double loopRadius;
		// drawing 메소드에 사용될 변수
        public Int32 height;
        public Double minRadius;
        public Int32 bracketDepth;

        public StemLoop(Int32 startValue, Int32 endValue, Int32 stemSizeValue, Int32 bracketDepthValue)
			: base (startValue, endValue, stemSizeValue)
        {
            this.inclusionDepth = 0;
            this.height = 0;
            this.minRadius = 8;
            this.bracketDepth = bracketDepthValue;
        }
    }

    public class Sort {
        /// <summary>
        /// Relinks the same node objects, not copies. clear resets count and add rebuilds it.
        /// </summary>
        public static void sortStemLoop(List sll)
        {
            ListBase[] newlist = new ListBase[sll.count];
            Int32 i = 0;
            ListBase item = sll.head;
            // Starting at head, each call advances one node and stops at tail.
            while(sll.foreachListItem(ref item))
            {
                newlist[i ++] = item;
            }
            Sort.sort(newlist);
            // clear only resets the sentinels; each add then rewrites the node's own links.
            sll.clear();
            for (i = 0; i < newlist.Length; i++)
            {
                sll.add(newlist[i]);
            }
        }

        /// <summary>
        /// Ascending quicksort by getSortValue. A null array is ignored, and equal keys may change
        /// order.
        /// </summary>
        public static void sort(IforSort[] slb)
        {
            if (slb != null)
            {
                sortStep(slb, 0, slb.Length - 1);
            }
        }
        private static void sortStep(IforSort[] slb, Int32 leftBound, Int32 rightBound) 
        {
            if (leftBound >= rightBound)
            {
                return;
            }
            // The last element is the pivot. low stops on values above it, high stops on values
            // below it, and such pairs are swapped.
            Int32 keyValue = slb[rightBound].getSortValue();
            Int32 low = leftBound, high = rightBound - 1;

            while (low <= high)
            {
                while (low <= high && slb[low].getSortValue() <= keyValue) 
                { 
                    low++; 
                }
                while (high >= low && slb[high].getSortValue() >= keyValue) 
                { 
                    high--;
                }
                if (low < high)
                {
                    IforSort backupSLB = slb[low];
                    slb[low] = slb[high];
                    slb[high] = backupSLB;
                    high--; low++;
                }
            }

            // low now holds the first position whose value exceeds the pivot, or rightBound, so
            // the pivot goes there. Trace [3, 1, 2]: pivot 2; 3 and 1 swap to give [1, 3, 2] with
            // low 1; the pivot swap gives [1, 2, 3].
            IforSort slbBackup = slb[low];
            slb[low] = slb[rightBound];
            slb[rightBound] = slbBackup;

            sortStep(slb, leftBound, low - 1);
            sortStep(slb, low + 1, rightBound);
        }
    }

    public class ListItem : ListBase 
    { 
        public object obj; 
        public ListItem(object o) { this.obj = o; } 
    } 
    public class List 
    { 
        /// <summary>
        /// Sentinels that hold no data; real nodes lie between them and count tracks how many there
        /// are.
        /// </summary>
        public ListBase head, tail; 
        public Int32 count = 0; 
        public List() 
        { 
            this.head = new ListBase(); 
            this.tail = new ListBase(); 
            this.head.next = this.tail; 
            this.tail.prev = this.head; 
        } 
        /// <summary>
        /// Only the sentinels are relinked; nodes that were in the list keep their old prev and
        /// next.
        /// </summary>
        public void clear()
        {
            this.count = 0;
            this.head.next = this.tail;
            this.tail.prev = this.head;
        }
        public ListBase front() 
        { 
            return this.head.next; 
        } 
        public ListBase last() 
        { 
            return this.tail.prev; 
        } 
        public List(ListBase[] stemLLB) : this() 
        { 
            this.add(stemLLB); 
        }
        /// <summary>
        /// Splices list's nodes after this list's last node and takes over list's tail sentinel.
        /// Both lists then share those nodes, so changes made through one show in the other.
        /// </summary>
        public void add(List list) 
        { 
            this.last().next = list.front(); 
            list.front().prev = this.last(); 
            this.tail = list.tail; 
            this.count += list.count; 
        } 
        /// <summary>
        /// Each element has static type object, so add(object) is chosen and even ListBase elements
        /// are wrapped in ListItem.
        /// </summary>
        public void add(params object[] stemLLB)
        {
            for (Int32 i = 0; i < stemLLB.Length; i++)
            {
                this.add(stemLLB[i]);
            }
        }
        public bool add(object newSide)
        {
            return this.insertPrev(new ListItem(newSide), this.tail);
        }
        public void add(params ListBase[] stemLLB)
        {
            for (Int32 i = 0; i < stemLLB.Length; i++)
            {
                this.add(stemLLB[i]);
            }
        }
        /// <summary>
        /// Links the node itself, overwriting its prev and next. It thus leaves any chain it was
        /// in, without that chain being updated.
        /// </summary>
        public bool add(ListBase newSide)
        {
            return this.insertPrev(newSide, this.tail);
        }
        public bool insertNext(ListBase prevSide, ListBase newSide)
        {
            return this.insertPrev(newSide, prevSide.next);
        }
        /// <summary>
        /// Always returns true; nextSide must already be linked, since its prev is read.
        /// </summary>
        public bool insertPrev(ListBase newSide, ListBase nextSide)
        {
            newSide.next = nextSide;
            newSide.prev = nextSide.prev;
            nextSide.prev.next = newSide;
            nextSide.prev = newSide;
            this.count++;
            return true;
        }
        /// <summary>
        /// The removed node keeps its prev and next, which still point into the list.
        /// </summary>
        public void remove(ListBase stemLP) 
        { 
            stemLP.prev.next = stemLP.next; 
            stemLP.next.prev = stemLP.prev; 
            this.count--; 
        } 
        /// <summary>
        /// Relinks a run cut out by hide, using the run's own kept links. It walks back from
        /// recover to the node whose prev is prev, and forward to the node whose next is prev.next.
        /// For A B C D E after hide(B, D), recover(A, C) reaches B and D and restores A↔B and D↔E;
        /// count is unchanged.
        /// </summary>
        public void recover(ListBase prev, ListBase recover) 
        { 
            ListBase backupT = recover; 
            ListBase nextItem = prev.next; 
            while (backupT.prev != prev) 
            { 
                backupT = backupT.prev; 
            } 
            prev.next = backupT; 
            backupT = recover; 
            while (backupT.next != nextItem) 
            { 
                backupT = backupT.next; 
            } 
            nextItem.prev = backupT; 
        } 
        /// <summary>
        /// Cuts from..to out by joining from.prev with to.next; the hidden nodes keep their links
        /// and count is not changed.
        /// </summary>
        public void hide(ListBase from, ListBase to) 
        { 
            ListBase logicBackup = to.next; 
            to.next.prev = from.prev; 
            from.prev.next = logicBackup; 
        } 

		public void swap(ListBase sllbA, ListBase sllbB)
		{
			ListBase backupA, backupB;

			// A's neighbours are saved before A takes B's links, then B is linked into A's old
			// place.
			backupA = sllbA.prev;
			backupB = sllbA.next;
			sllbA.next = sllbB.next;
			sllbA.prev = sllbB.prev;
			sllbA.next.prev = sllbA;
			sllbA.prev.next = sllbA;

			sllbB.next = backupB;
			sllbB.prev = backupA;
			sllbB.next.prev = sllbB;
			sllbB.prev.next = sllbB;
		}
        /// <summary>
        /// Steps one node back and returns false on reaching leftBound; rightBound is not read.
        /// </summary>
        public bool foreachInverseListItem(ListBase leftBound, ListBase rightBound, ref ListBase sllb)
        {
            sllb = sllb.prev;
            if (sllb == leftBound)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Steps one node forward and returns false on reaching rightBound; leftBound is not read.
        /// </summary>
        public bool foreachListItem(ListBase leftBound, ListBase rightBound, ref ListBase sllb) { 
            sllb = sllb.next; 
            if (sllb == rightBound) { 
                return false; 
            } 
            return true; 
        }
		public bool foreachInverseListItem(ref ListBase listbase)
		{
			listbase = listbase.prev;
			if (listbase == this.head)
			{
				return false;
			}
			return true;
		}
        /// <summary>
        /// Start with head and loop while this returns true; tail is never handed out as a node.
        /// The inverse form starts at tail.
        /// </summary>
        public bool foreachListItem(ref ListBase listbase) 
        { 
            listbase = listbase.next; 
            if (listbase == this.tail) 
            { 
                return false; 
            } 
            return true; 
        }
		// can not help but cast type.
        public virtual Array toArray(Type type)
        {
            Int32 idx = 0;
            object[] 
                result = new object[count];
            ListBase backupLB = head;
            while (foreachListItem(ref backupLB))
            {
                // Every node must be a ListItem, or the cast throws.
                result[idx++] = ((ListItem)backupLB).obj;
            }
            Array resultA = Array.CreateInstance(type, this.count);
            // Array.Copy throws InvalidCastException when an element does not fit the requested
            // type.
            Array.Copy(result, 0, resultA, 0, count);
            return resultA;
        }

        /// <summary>
        /// Every node must be a StemLoopBase. backup holds copies of the nodes, so this list's
        /// chain stays as it is.
        /// </summary>
        public virtual Array toArray()
        {
            Int32 idx = 0;
            List backup = new List();
            StemLoopBase[]
                result = new StemLoopBase[count];
            ListBase backupLB = head;
            while (foreachListItem(ref backupLB))
            {
                // The array holds the list's own nodes, so changing an element changes that node
                // in the list.
                result[idx++] = (StemLoopBase)backupLB;
            }
            for (Int32 i = 0; i < idx; i++)
            {
                backup.add(new StemLoopBase(result[i]));
            }
            return result;
        }
    }
}
