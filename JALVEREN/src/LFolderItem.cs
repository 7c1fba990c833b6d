/*
 * Holds one folder row for display. Size -1 means not yet measured, so SizeKb shows a waiting text
 * until a real size is set.
 */
using System;

namespace JALVEREN
{
    class LFolderItem
    {
        public LFolderItem()
        {
            Size = -1;
        }
        public string Path { get; set; }
        public string Name { get; set; }
        public Int64 Size { get; set; }
        public string SizeKb
        {
            get
            {
                if (Size < 0)
                {
                    return "取得中...";
                }
                return LBackupUtil.GetSizeStr(Size);
            }
        }
        public bool Ignore { get; set; }        
    }
}
