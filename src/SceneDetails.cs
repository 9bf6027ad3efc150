/*
 * Static state shared across scenes: indices for scene, task, lesson and unit, mode flags, and
 * references to managers used scene-wide. Both queries read moduleLogicArray and decide by the
 * module type each element reports.
 */
using UnityEngine;


public static class SceneDetails
{
    public static int lessonBuildIndex = 1;
    public static int CurrentSceneBuildIndex = -1;
    public static int TaskIndex = -1;
    public static int LastSelectedLesson = -1;
    public static int UnitIndex = 0;
    public static int TaskCount = 0;
    public static string LoadedModulePath = default;
    public static bool isReviewMode = false;
    public static bool isGameMode = false;
    public static bool isSceneATask = false;
    public static bool loadingPageComplete = true;
    internal static WhiteBoardToolBarController WhiteBoardToolBarController;
    public static IInteractiveModuleLogic[] moduleLogicArray;
    public static ShowMoreGrammarReferenceVideoLinks moduleLinks;
    public static SAMaster soundManager;
    public static Canvas GameCanvas;
    internal static bool isWhiteboardPanelVisible = false;
    internal static bool isWhiteboardPanelSelectedToBeVisible = false;
    internal static PageManager pageManager;

    /// <summary>
    /// Linear search over the reported module types; returns false when no array is set or no
    /// element matches.
    /// </summary>
    public static bool DoWeHaveThisTypeOfTask (Modules _targetModule)
    {
        // No module has loaded yet.
        if (moduleLogicArray == null)
            return false;
        for (int i = 0; i < moduleLogicArray.Length; i++)
        {
            if (moduleLogicArray[i].ReturnModuleType() == _targetModule)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns false for a lone ListenAndRead module; otherwise it returns true once any module
    /// type has an integer value above 3, so types numbered 0 to 3 never turn it on.
    /// </summary>
    public static bool WeNeedShowAllOn()
    {
        for (int i = 0; i < moduleLogicArray.Length; i++)
        {
            // This test depends only on the array and not on i, so it is settled on the first
            // pass.
            if (moduleLogicArray.Length == 1 && moduleLogicArray[0].ReturnModuleType() == Modules.ListenAndRead)
            {
                return false;
            }
            Debug.Log("%%%%%%=" + moduleLogicArray[i].ReturnModuleType().ToString() + " **** " + (int)moduleLogicArray[i].ReturnModuleType());
            if ((int)moduleLogicArray[i].ReturnModuleType() > 3)
            {
                return true;
            }
        }
        return false;
    }
}
