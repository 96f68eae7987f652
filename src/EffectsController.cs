/*
 * Groups GameObjects into six Inspector lists by level and shows a cumulative set of them:
 * PlayEffectWithLevel(n) activates every object in lists 0 through n and deactivates the rest. The
 * Add GameObject context menu rebuilds the lists from this object's children, using the first
 * digit 0–5 found in each name. TestPlay steps through the levels for quick checks in the editor.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectsController : MonoBehaviour
{   
    public List<GameObject> level_0 = new List<GameObject>();
    public List<GameObject> level_1 = new List<GameObject>();
    public List<GameObject> level_2 = new List<GameObject>();
    public List<GameObject> level_3 = new List<GameObject>();
    public List<GameObject> level_4 = new List<GameObject>();
    public List<GameObject> level_5 = new List<GameObject>();
    /// <summary>
    /// Holds the next level TestPlay will show; it starts at 0.
    /// </summary>
    private int _index;
    [ContextMenu("TestPlay")]
    public void TestPlay()
    {
        // Wraps after 5, so repeated presses show 0, 1, …, 5 and then 0 again.
        if (_index > 5)
        {
            _index = 0;
        }
        PlayEffectWithLevel(_index);
        _index++;
    }


    /// <summary>
    /// Cumulative, not exclusive: level 2 turns on level_0, level_1 and level_2 and turns off
    /// level_3 to level_5. A negative level hides everything, and anything above 5 shows
    /// everything.
    /// </summary>
    public void PlayEffectWithLevel(int level)
    {
        for (int i = 0; i < level_0.Count; i++)
        {
            if (level >= 0)
                level_0[i].SetActive(true);
            else
                level_0[i].SetActive(false);
        }

        for (int i = 0; i < level_1.Count; i++)
        {
            if (level >= 1)
                level_1[i].SetActive(true);
            else
                level_1[i].SetActive(false);
        }

        for (int i = 0; i < level_2.Count; i++)
        {
            if (level >= 2)
                level_2[i].SetActive(true);
            else
                level_2[i].SetActive(false);
        }

        for (int i = 0; i < level_3.Count; i++)
        {
            if (level >= 3)
                level_3[i].SetActive(true);
            else
                level_3[i].SetActive(false);
        }
        for (int i = 0; i < level_4.Count; i++)
        {
            if (level >= 4)
                level_4[i].SetActive(true);
            else
                level_4[i].SetActive(false);
        }

        for (int i = 0; i < level_5.Count; i++)
        {
            if (level >= 5)
                level_5[i].SetActive(true);
            else
                level_5[i].SetActive(false);
        }
    }
    [ContextMenu("Add GameObject")]
    void Add()
    { 
        // Clearing first keeps repeated runs from adding duplicates.
        CleanGameObject();
        int childCount=0;
        childCount = gameObject.transform.childCount;

        if(childCount>0)
        {
            for (int i = 0; i < childCount; i++)
            {
                Transform tf = gameObject.transform.GetChild(i);
                // Only a direct child whose name has no digit 0–5 has its own children scanned,
                // and only one level deeper.
                bool state = AddToList(tf);
                if (!state)
                { 
                    for (int j = 0; j < tf.childCount; j++)
                    {
                        Transform child = tf.GetChild(j);
                        AddToList(child);
                    }
                }
            }
        }
        
    }

    bool AddToList(Transform tf)
    {
        bool state=true;
        // Digits are tested in order 0 to 5 and the first hit wins, so a child named fx_10 goes to
        // level_0.
        if (tf.name.Contains("0"))
        {
            level_0.Add(tf.gameObject);
        }
        else if(tf.name.Contains("1"))
        {
            level_1.Add(tf.gameObject);
        }
        else if (tf.name.Contains("2"))
        {
            level_2.Add(tf.gameObject);
        }
        else if (tf.name.Contains("3"))
        {
            level_3.Add(tf.gameObject);
        }
        else if (tf.name.Contains("4"))
        {
            level_4.Add(tf.gameObject);
        }
        else if (tf.name.Contains("5"))
        {
            level_5.Add(tf.gameObject);
        }
        else
        { 
            // Returning false tells Add to scan this transform's children instead.
            state=false;
        }
        return state;
    }

    void CleanGameObject()
    {
        level_0.Clear();
        level_1.Clear();
        level_2.Clear();
        level_3.Clear();
        level_4.Clear();
        level_5.Clear();
    }


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
