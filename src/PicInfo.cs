/*
 * Plain data holder pairing an integer index with two picture strings.
 */
namespace BELVEVEX {
    class PicInfo {
        public int nIndex;
        public string picName;
        public string picDes;
    }
}
