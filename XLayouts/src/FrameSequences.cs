/*
 * Stores an ordered list of named sequences as a ScriptableObject asset, each sequence an ordered
 * array of TextureRegion frames. Sequences are reached by position through the int indexer, or by
 * name through a linear scan. The string indexer returns the matching sequence, or null if none
 * matches. IndexOf returns its position, or -1 if none matches. Both name lookups stop at the
 * first match, so a duplicated name hides every later sequence that has it.
 */
using UnityEngine;

public class FrameSequences : ScriptableObject
{
    /// <summary>
    /// 鍔ㄧ敾搴忓垪
    /// </summary>
    [System.Serializable]
    public class Sequence
    {
        /// <summary>
        /// 搴忓垪鍚嶇О
        /// </summary>
        [SerializeField]
        private string _name = string.Empty;
        /// <summary>
        /// getter
        /// </summary>
        public int frameCount
        {
            get
            {
                // Zero for a fresh Sequence, since frames starts as an empty array rather than
                // null.
                return frames.Length;
            }
        }
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 缁勬垚搴忓垪鐨勪竴鍙?
        /// </summary>
        [SerializeField]
        private TextureRegion[] frames = new TextureRegion[0];
        /// <summary>
        /// 鑾峰彇鎸囧畾帧
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public TextureRegion this[int index]
        {
            get
            {
                // No range check: an index outside 0..frameCount-1 throws
                // IndexOutOfRangeException.
                return frames[index];
            }
        }
    }
    /// <summary>
    /// 榛樿涓轰簡瑙勮寖,鍙互涓嶄娇鐢ㄣ€?
    /// </summary>
    [SerializeField]
    public int defaultSequenceIndex= 0;

    /// <summary>
    /// 鍔ㄧ敾搴忓垪琛?
    /// </summary>
    [SerializeField]
    private Sequence[] _sequenceList = new Sequence[0];
    /// <summary>
    /// 鑾峰彇鎸囧畾涓嶡ey瀵瑰簲鐨勫簭鍒?
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public Sequence this[string key]
    {
        get
        {
            for (int i = 0; i < _sequenceList.Length; i++)
            {
                // String == compares by value, so a key that differs only in letter case finds
                // nothing.
                if (_sequenceList[i].name == key)
                {
                    return _sequenceList[i];
                }
            }
            return null;
        }
    }
    public bool isEmpty
    {
        get
        {
            // True when the list holds no sequences at all, however many frames those sequences
            // would hold.
            return count == 0;
        }
    }
    /// <summary>
    /// 鑾峰彇鎸囧畾鍖哄煙瀵瑰簲搴忓垪鍚嶇О鐨勭储寮?
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public int IndexOf(string key)
    {
        for (int i = 0; i < _sequenceList.Length; i++)
        {
            if (_sequenceList[i].name == key)
            {
                return i;
            }
        }
        return -1;
       
    }
    /// <summary>
    /// 鑾峰彇鎸囧畾index鐨剆equence
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public Sequence this[int index] { 
        get 
        {
            // Throws IndexOutOfRangeException for an index outside 0..count-1; check count or
            // isEmpty first.
            return _sequenceList[index];
        } 
    }
    /// <summary>
    /// 鑾峰彇搴忓垪闀垮害
    /// </summary>
    public int count
    {
        get
        {
            return _sequenceList.Length;
        }
    }
}
