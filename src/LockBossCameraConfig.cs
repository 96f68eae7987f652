/*
 * Camera placement for a boss lock view: offset, rotation angles, field of view and hold time,
 * stored as separate axis columns and exposed as vectors.
 */
using System;
using UnityEngine;
[System.Serializable]
public class LockBossCameraConfig
{
    [ColumnMapping("锁定视角ID")]
    public int ShakeLevel;
    [ColumnMapping("相对位置X")]
    public float relateposX;
    [ColumnMapping("相对位置Y")]
    public float relateposY;
    [ColumnMapping("相对位置Z")]
    public float relateposZ;
    [ColumnMapping("相机角度X")]
    public float cameraangleX;
    [ColumnMapping("相机角度Y")]
    public float cameraangleY;
    [ColumnMapping("相机角度Z")]
    public float cameraangleZ;
    [ColumnMapping("相机视角")]
    public int fieldofview;
    [ColumnMapping("定格时间")]
    public int lockStaytime;

    /// <summary>
    /// Each read builds a new Vector3 from the three axis fields, so setting a component on it
    /// changes only that copy.
    /// </summary>
    public Vector3 relatepos { get { return new Vector3(relateposX, relateposY, relateposZ); } }
    public Vector3 cameraangle { get { return new Vector3(cameraangleX, cameraangleY, cameraangleZ); } }



}
