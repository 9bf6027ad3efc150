using UnityEngine;
using TMPro;
using System;

public class GlosaryController : MonoBehaviour
{
    public TextAsset[] GlossaryLessonTexts;
    public TMP_Text Column1;
    public TMP_Text Column2;
    public RectTransform GlossaryFrame;
     const float firstlineHeight = 64.6f;
    const float lineHeight = 46f;
    int lastPressedLesson = 0;
     

    public void Start(){
      // Uses the first lesson's line count for the layout. A trailing newline adds an empty line
      // to the count.
      int numberOfLinesPerText = GlossaryLessonTexts[0].text.Split("\n").Length;
      print(" number of lines " + GlossaryLessonTexts[0].text.Split("\n").Length);
      print(GlossaryFrame.rect.height);
      // The 20 units of frame padding are removed first. A 480-high frame gives floor(460/46) = 10
      // lines per column.
      float total = Mathf.Floor((GlossaryFrame.rect.height - 20) / lineHeight);
      print(numberOfLinesPerText);
      
      
      if (numberOfLinesPerText > total * 2) {
        print("we need to extend"); 
      }
      else {
        print("it will all fit in two lines");
      }
      
        // The first column takes the extra line. For example, 7 lines split as 1 to 4 and 5 to 7.
        int middle  = (int) Math.Ceiling(numberOfLinesPerText/2f);

        Column1.text = string.Empty;
        for (int i = 0; i < middle; i++) {
          Column1.text += (i + 1).ToString() + "\n";
        }
        Column2.text = string.Empty;
        for (int j = middle; j < numberOfLinesPerText; j++) {
          Column2.text += (j + 1).ToString() + "\n";
        }

    }

    public void LessonButtonPressed(Transform buttonTransform){
      int currentLessonButtonIndex = buttonTransform.GetSiblingIndex();
      if(lastPressedLesson == currentLessonButtonIndex) {return;}
      lastPressedLesson = currentLessonButtonIndex;
      print(" number of lines " + GlossaryLessonTexts[currentLessonButtonIndex].text.Split("\n").Length);
      print(GlossaryFrame.sizeDelta.y);
    }
    
}
