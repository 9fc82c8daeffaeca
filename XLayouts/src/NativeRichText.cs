/*
 * Wraps TextMesh rich text to a width limit while keeping its markup tags. The tags are cut out,
 * the rest is split into words that keep their trailing space or newline, and FormatString inserts
 * line breaks. Each tag is then put back after the word that came before it. Widths come from
 * MeasureWidth, which briefly swaps the mesh text and reads renderer bounds.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
[RequireComponent (typeof(TextMesh))]
public class NativeRichText : MonoBehaviour
{
    float spaceWidth;
    void Awake()
    {
        // The width of one space is the difference between two measured strings. MeasureWidth uses
        // it to add back leading and trailing spaces.
        spaceWidth = MeasureWidth("a a") - MeasureWidth("aa");
    }

    public string text
    {
        get
        {
            return textMesh.text;
        }
        set { textMesh.text = value; }
    }

    TextMesh textMesh
    {
        get
        {
            return GetComponent<TextMesh>();
        }
    }

    public Font font
    {
        get
        {
            return textMesh.font;
        }
    }
  


   /// <summary>
   /// Each piece keeps its separator at its end, so "ab cd" gives "ab " and "cd". An empty string
   /// gives an empty list.
   /// </summary>
   List<string> Split(string str, HashSet<char> sperator)
   {
       List<string> ret = new List<string>();
       int lastMark = 0;
       for (int i = 0; i < str.Length;i++ )
       {
           if(sperator.Contains(str[i]))
           {
               ret.Add(str.Substring(lastMark,i - lastMark + 1));
               lastMark = i+1;
           }
       }
       if(lastMark < str.Length)
       {
           ret.Add(str.Substring(lastMark, str.Length - lastMark));
       }
       return ret;
   }
   public void SetRichTextWidthLimitWidth(string text, float width)
   {
      
       if (text == null) text = string.Empty;
       spaceWidth = MeasureWidth("a a") - MeasureWidth("aa");


       // Matches a '<', any one character, then characters other than angle brackets up to a '>'.
       // Split returns the text between tags and Matches returns the tags themselves, in the same
       // order.
       Regex regex = new Regex(@"\<.[^<>]*\>");

       var macthStrs = regex.Split(text);

       MatchCollection matchColleciotn = regex.Matches(text);

       List<string> signWords = new List<string>();
       List<int> indexSet = new List<int>();
       int targetIndex = 0;
     
       // When the text starts with a tag, an empty word and index 0 are added so that tag has a
       // word to follow.
       if (matchColleciotn.Count > 0 && matchColleciotn[0].Index==0)
       {
           signWords.Add(string.Empty);
           targetIndex++;
           indexSet.Add(0);
       }
       for (int i = 0; i < macthStrs.Length; i++)
       {
           var t = macthStrs[i];
           HashSet<char> sperator = new HashSet<char>();
           sperator.Add(' ');
           sperator.Add('\n');
           var list = Split(t, sperator);
           signWords.AddRange(list);
           targetIndex += list.Count;
           // Records the index of the last word of each text segment, so tag j is appended after
           // segment j's last word.
           indexSet.Add(targetIndex - 1);
       }
       var formatedSignWrods = FormatString(signWords, width);
       StringBuilder stb = new StringBuilder();
       int matchIdx = 0;
       // This skips the leading indexSet entries. For "<b>hi</b> there", indexSet is [0,0,1,3]
       // with two tags, so the offset is 1. "<b>" follows word 0 (the empty one) and "</b>"
       // follows word 1 ("hi").
       int setOffset = indexSet.Count - matchColleciotn.Count - 1;
       for (int k = 0; k < formatedSignWrods.Count; k++)
       {
           stb.Append(formatedSignWrods[k]);
           while (matchIdx < matchColleciotn.Count && indexSet[matchIdx + setOffset] == k)
           {
               stb.Append(matchColleciotn[matchIdx].Value);
               matchIdx++;
           }
       }
       textMesh.text = stb.ToString();
   }

   /// <summary>
   /// Greedy wrapping where currentWidth is the width used on the current line. With a width of 100
   /// and words of 60 and 50, the second word would reach 110, so "\n" is appended to the first
   /// word and the line restarts at 50.
   /// </summary>
   public List<string> FormatString(List<string> words,float width)
   {
       List<string> result = new List<string>();
       float currentWidth = 0;
       float trimSpaceWidth = MeasureWidth(" ");
       CharacterInfo ch;
       for (int i = 0; i < words.Count; i++)
       {
           var word = words[i];
           float measureWidth = MeasureWidth(word);
           // A word wider than the whole limit is broken character by character, with newlines
           // inside it. The first part fills whatever room is left on the current line.
           if (measureWidth > width)
           {
               StringBuilder stb = new StringBuilder();
               for(int j = 0;j < word.Length;j++)
               {
                   var r = font.GetCharacterInfo(word[j],out ch);
                   float charWidth = MeasureWidth(word[j]+string.Empty);
                   if (currentWidth + charWidth > width)
                   {
                       stb.AppendLine();
                       currentWidth = 0;
                       
                   }
                   stb.Append(word[j]);
                   currentWidth += charWidth;
               }
               result.Add(stb.ToString());
           }
            else
          {
              if (currentWidth + measureWidth > width)
              {
                  result[result.Count - 1] += "\n";
                  currentWidth = 0;
              }
              result.Add(word);
              currentWidth += measureWidth;
              // A word that already ends in a newline starts a fresh line.
              if (word.EndsWith("\n"))
              {
                  currentWidth = 0;
              }
           }
           
       }
       return result;
   }

   CharacterInfo[][] charaInfos;
   
   public float CalculateWidth(int xStart,int XCount,int yIndex)
   {
       if (charaInfos == null) return 0;
       float sum = 0;
       for(int i = xStart;i < xStart+XCount;i++)
       {
           sum += charaInfos[yIndex][i].width;
       }
       return sum;
   }

   /// <summary>
   /// The transform is detached and set to unit scale so the bounds are in unscaled local units.
   /// The parent and scale are then restored.
   /// </summary>
   public Vector2 meshSize
   {
       get
       {


           var scale = transform.localScale;
           var parent = transform.parent;
           transform.parent = null;
           transform.localScale = Vector3.one;
           var size = (Vector2)renderer.bounds.size;
           transform.parent = parent;
           transform.localScale = scale;
           return size;
       }
   }

    public float MeasureWidth(string text)
    {
        if (text == null)
            return 0f;
        // For "  ab ", there are 2 leading spaces, and TrimEnd leaves "ab", giving 1 trailing
        // space. Each of the 3 adds spaceWidth to the bounds width.
        var startWithoutSpace = text.TrimStart(' ');
        int numberOfSpaces =  text.Length - startWithoutSpace.Length;
        int lastIndex = startWithoutSpace.TrimEnd(' ').Length;
        numberOfSpaces += startWithoutSpace.Length - lastIndex;
        // The displayed text is put back after measuring, so measuring does not change what is
        // shown.
        var oldText = textMesh.text;
        textMesh.text = text;
        Vector2 size =  meshSize;
        textMesh.text = oldText;

        size.x += spaceWidth * numberOfSpaces;
        return size.x;

    }

    [ContextMenu("test")]
   public void test()
   {
       Debug.Log(textMesh.text);
   }
}
