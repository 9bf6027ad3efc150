/*
 * Sends a swarm of UI objects along bezier paths taken from SumBezierCurves components. DropCoins
 * builds one path per curve and starts a randomized tween for each coin. A change in layout size
 * rebuilds the paths and restarts the tweens, and disabling the component parks every object at
 * inactivePosition.
 */
using UnityEngine;

public class DK_MoveSwarmOnCurve : MonoBehaviour
{
    public SumBezierCurves[] curves;
    public GameObject[] spawn;
    public LTBezierPath[] paths;
    public int numberOfCoins;
    public Vector2 inactivePosition = new Vector2(-2000, 0);
    public void DropCoins(int _numberOfCoins){

        numberOfCoins = _numberOfCoins;
        paths = new LTBezierPath[curves.Length];

        CalculatePaths();
        SetNotesOnJourney();
      

    }

    void SetNotesOnJourney(){
       int r = 0;
         // Objects are reused in round-robin order: with 3 spawns and 7 coins, the indices run 0,
         // 1, 2, 0, 1, 2, 0.
         for (int i = 0; i < numberOfCoins; i++){
            if (r == spawn.Length){r = 0;}
             // Each drop or resize picks a new scale from the object's full size.
             spawn[r].transform.localScale = Vector3.one * Random.Range(0.5f, 1f);

             // Each tween picks a random path, a duration of 3.3 to 3.7 s and up to 0.2 s of
             // delay. The loop count uses integer division, so 12 coins give 2 loops and 5 coins
             // give 0.
             LeanTween.move(spawn[r], paths[Random.Range(0, paths.Length)], Random.Range(3.3f, 3.7f)).setDelay(Random.Range(0f, 0.2f)).setEaseInCubic().setLoopClamp().setLoopCount(numberOfCoins / 6);
            r++;
             
             }
    }

    
    void CalculatePaths(){
        // The rebuild is skipped while paths is still unallocated, as it is before the first
        // DropCoins call.
        if (paths != null){
            for (int i =0; i < paths.Length; i++){
                paths[i] = curves[i].GetBezierCurvePath();
            }
        }
    }   

    /// <summary>
    /// Curve points are world positions, so a layout change needs fresh paths before the tweens
    /// restart.
    /// </summary>
    protected void OnRectTransformDimensionsChange()
    {
        CalculatePaths();
        CancelCurrentJourney();
        SetNotesOnJourney();
    }
 
    public void CancelCurrentJourney(){
        for (int i = 0; i < spawn.Length ; i++){
            LeanTween.cancel(spawn[i]);
            (spawn[i].transform as RectTransform).anchoredPosition = inactivePosition;}
    }

    public void OnDisable(){
        CancelCurrentJourney();
    }
}
