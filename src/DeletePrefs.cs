/*
 * Clears only the stored high score; the "Coins" balance stays.
 */
using UnityEngine;
using CI.QuickSave;
public class DeletePrefs : MonoBehaviour
{

    public void DeleteAllPrefs()
    {
        PlayerPrefs.DeleteKey("savedscore");



    }
}
