/*
 * A serializable grid of 8 rows of ints. CreateBoard reads layout[row].columns[column] with row 0
 * as the top row.
 */
using UnityEngine;

[System.Serializable]
public class TutorialBoardLayout
{
    [System.Serializable]
    public struct RowInfo
    {
        public int[] columns;
    }
 
    public RowInfo[] layout = new RowInfo[8];
}
