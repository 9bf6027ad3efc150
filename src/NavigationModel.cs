/*
 * Finds build indices for the navigation buttons, using SceneDetails.LoadedModulePath as the
 * current location in every lookup. Previous and next lookups scan the build list from the current
 * index for the nearest scene that shares the current directory and matches its CountCharsInPath
 * result for '/'. Go-up and lesson lookups trim trailing path segments and rebuild a scene path.
 * Book-type switches rewrite the path and then search for an exact match. Task scenes answer the
 * exists checks from SceneDetails.TaskIndex and TaskCount instead, and most lookups return -1 when
 * nothing matches.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class NavigationModel
{
    //		BUTTON OPERATIONS
    //GO TO NEXT SCENE
    public static int GetNextScene()
    {
        int foundSceneIndex = -1;
        Scene currentScene = SceneManager.GetSceneByPath(SceneDetails.LoadedModulePath);
        int currentSceneIndex = currentScene.buildIndex;
        int lastSlashIndex = SceneDetails.LoadedModulePath.LastIndexOf('/');
        string activePath = SceneDetails.LoadedModulePath;
        // The directory keeps its trailing slash, so "Assets/Scenes/A/Lesson1.unity" gives
        // "Assets/Scenes/A/". A candidate must contain that string and give the same
        // CountCharsInPath result for '/' as the current path.
        string activeDirectory = activePath.Substring(0, lastSlashIndex + 1);
        // The scan starts just after the current build index and stops at the first hit, so the
        // nearest later match wins and -1 means none. Contains matches the directory anywhere in a
        // path, not only at its start.
        for (int sceneIndex = currentSceneIndex + 1; sceneIndex < SceneManager.sceneCountInBuildSettings; sceneIndex++)
        {
            string scenePath = SceneUtility.GetScenePathByBuildIndex(sceneIndex);
            if (scenePath.Contains(activeDirectory) && MyGameUtilities.CountCharsInPath(scenePath, '/') == MyGameUtilities.CountCharsInPath(activePath, '/'))
            {
                foundSceneIndex = sceneIndex;
                break;
            }
        }
        return foundSceneIndex;
    }
    /// <summary>
    /// Grammar lesson paths are first half + unit number + second half, so unit 4 gives
    /// "Assets/Scenes/PE1/GR/Unit 4/Lesson0.unity".
    /// </summary>
    static string grammarUnitPathFirstHalf = "Assets/Scenes/PE1/GR/Unit ";
    static string grammarUnitPathSecondtHalf = "/Lesson0.unity";
    static int FindTheNextGrammarUnitIndex()
    {
        // Units come in groups of six, and any multiple of six (0, 6, 12, ...) has no next unit.
        // UnitIndex 3 looks up Unit 4, and GetBuildIndexByScenePath gives -1 if that path is not
        // in the build.
        if (SceneDetails.UnitIndex % 6 == 0)
        {
            return -1;
        }


        return SceneUtility.GetBuildIndexByScenePath(grammarUnitPathFirstHalf + (SceneDetails.UnitIndex + 1).ToString() + grammarUnitPathSecondtHalf);

    }
    static int FindThePreviousGrammarUnitIndex()
    {
        Debug.Log(SceneDetails.UnitIndex);
        // Unit 0 and the first unit of each group (1, 7, 13, ...) have no previous unit. UnitIndex
        // 8 looks up Unit 7.
        if (SceneDetails.UnitIndex == 0 || (SceneDetails.UnitIndex - 1) % 6 == 0)
        {
            return -1;
        }
        return SceneUtility.GetBuildIndexByScenePath(grammarUnitPathFirstHalf + (SceneDetails.UnitIndex - 1).ToString() + grammarUnitPathSecondtHalf);

    }
    //GO TO PREVIOUS SCENE 
    public static int GetPreviousScene()
    {
        // In a task scene, calling this resets TaskIndex to -1 before the search runs, as a side
        // effect.
        if (SceneDetails.isSceneATask == true)
        {
            SceneDetails.TaskIndex = -1;
        }
        int foundSceneIndex = -1;
        Scene currentScene = SceneManager.GetSceneByPath(SceneDetails.LoadedModulePath);
        int currentSceneIndex = currentScene.buildIndex;
        int lastSlashIndex = SceneDetails.LoadedModulePath.LastIndexOf('/');
        string activePath = SceneDetails.LoadedModulePath;
        string activeDirectory = activePath.Substring(0, lastSlashIndex + 1);
        // The scan stops above build index 0, so index 0 is never returned. Matching follows the
        // same rule as GetNextScene.
        for (int sceneIndex = currentSceneIndex - 1; sceneIndex > 0; sceneIndex--)
        {
            string scenePath = SceneUtility.GetScenePathByBuildIndex(sceneIndex);
            if (scenePath.Contains(activeDirectory) && MyGameUtilities.CountCharsInPath(scenePath, '/') == MyGameUtilities.CountCharsInPath(activePath, '/'))
            {
                foundSceneIndex = sceneIndex;
                break;
            }
        }
        return foundSceneIndex;
    }
    public static bool Does_previous_scene_exist()
    {
        // Task scenes answer from the counter alone: TaskIndex 2 or more has a previous task.
        // GetPreviousScene is not called on this path, so its TaskIndex reset does not happen.
        if (SceneDetails.isSceneATask == true)
        {
            if (SceneDetails.TaskIndex > 1)
            {
                return true;
            }
            return false;
        }

        if (NavigationModel.GetPreviousScene() == -1)
        {
            return false;
        }
        return true;
    }
    public static bool Does_next_scene_exist()
    {
        // A task scene has a next task while TaskIndex is below TaskCount, so 3 of 5 is true and 5
        // of 5 is false.
        if (SceneDetails.isSceneATask == true)
        {
            if (SceneDetails.TaskIndex < SceneDetails.TaskCount)
            {
                return true;
            }
            return false;

        }

        if (NavigationModel.GetNextScene() == -1)
        {
            return false;
        }
        return true;
    }
    //Go up buttons lesson to lessons1
    public static int LoadGoUpScene()
    {
        int loadedScene = -1;
        string currentPath = SceneDetails.LoadedModulePath;

        Debug.Log(currentPath);


        // Drops the file name. If the remaining folder path contains no '-' anywhere, build index
        // 2 is returned directly.
        currentPath = currentPath.Substring(0, currentPath.LastIndexOf('/'));

        Debug.Log(currentPath);

        if (!currentPath.Contains("-"))
        {
            loadedScene = 2;
        }
        else
        {
            // The path is cut at its last '-' and given ".unity", so
            // "Assets/Scenes/X/Part_1-5/L3.unity" becomes "Assets/Scenes/X/Part_1.unity". That
            // path is searched from the end of the build list down to index 1.
            currentPath = currentPath.Substring(0, currentPath.LastIndexOf('-'));
            currentPath += ".unity";
            Debug.Log(currentPath);

            for (int sceneIndex = SceneManager.sceneCountInBuildSettings - 1; sceneIndex > 0; sceneIndex--)
            {
                if (SceneUtility.GetScenePathByBuildIndex(sceneIndex) == currentPath)
                {
                    loadedScene = sceneIndex;
                    break;
                }
            }
        }

        Debug.Log(loadedScene.ToString() + "   mmmmmmmmmmmmmmmmmmmmmmmm");
        return loadedScene;
    }


    //SCREEN PATH OPERATIONS
    public static int GetTheOtherBookTypeScene(BookTypes _booktype)
    {
        string tempStr = SceneDetails.LoadedModulePath;
        if (tempStr == null)
        {
            return -1;
        }
        // When CountCharsInPath gives 6 for '/', the last two segments go and the remaining folder
        // name becomes the file name, so ".../A/B/C.unity" turns into "/A.unity". Otherwise only
        // "/C.unity" is kept, and either result follows "Assets/Scenes/WHO/" plus the BookTypes
        // name.
        if (MyGameUtilities.CountCharsInPath(tempStr, '/') == 6)
        {
            tempStr = tempStr.Substring(0, tempStr.LastIndexOf('/'));
            tempStr = tempStr.Substring(0, tempStr.LastIndexOf('/'));
            tempStr += ".unity";
            tempStr = tempStr.Substring(tempStr.LastIndexOf('/'));
        }
        else
        {

            tempStr = tempStr.Substring(tempStr.LastIndexOf("/"));
        }
        return FindSceneIndexFromScenePath(@"Assets/Scenes/WHO/" + _booktype.ToString() + tempStr);

    }
    public static int GetTheOtherBookTypeScene(bool isIndex)
    {
        string tempStr = SceneDetails.LoadedModulePath;
        if (tempStr == null)
        {
            return -1;
        }
        // Replace swaps every occurrence anywhere in the path. A path with neither "CB" nor "WB"
        // is searched unchanged.
        if (tempStr.Contains("CB"))
        {
            tempStr = tempStr.Replace("CB", "WB");
        }
        else
        {
            tempStr = tempStr.Replace("WB", "CB");
        }
        return FindSceneIndexFromScenePath(tempStr);

    }
    private static int FindSceneIndexFromScenePath(string path)
    {
        int sceneIndex = -1;
        // Compares each build path in order by exact string equality. The first hit wins, and the
        // result is -1 if there is none.
        for (int i = 0; i < SceneManager.sceneCountInBuildSettings; i++)
        {
            if (SceneUtility.GetScenePathByBuildIndex(i) == path)
            {
                sceneIndex = i;
                break;
            }
        }
        return sceneIndex;
    }

    internal static int GetTheTheLessonIndexOfTheLoadedTask()
    {
        string loadedModulePath = SceneDetails.LoadedModulePath;

        // Remember and ModelWriting scenes map to fixed scenes. Any other path drops two segments,
        // so ".../Unit1/Lesson2/Task.unity" resolves to ".../Unit1.unity".
        if (loadedModulePath.Contains("Remember"))
        {
            loadedModulePath = "Assets/Scenes/WHO/Remember/Remember.unity";
        }
        else if (loadedModulePath.Contains("ModelWriting"))
        {
            loadedModulePath = "Assets/Scenes/WHO/ModelWriting/ModelWriting.unity";
        }
        else
        {
            Debug.Log(loadedModulePath);
            int goUpPosition = loadedModulePath.LastIndexOf("/");
            loadedModulePath = loadedModulePath.Substring(0, goUpPosition);
            goUpPosition = loadedModulePath.LastIndexOf("/");
            loadedModulePath = loadedModulePath.Substring(0, goUpPosition);
            loadedModulePath += ".unity";
        }

        return SceneUtility.GetBuildIndexByScenePath(loadedModulePath);
    }
}
