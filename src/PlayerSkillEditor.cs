/*
 * Provides a runtime GUI for tuning a skill's camera shake and camera view parameters.
 * ReadSkillInfo looks the skill up by skillid in SystemManager.database, loads its shake configs
 * into shakeInfoList and its camera view config into cameraviewInfo. DrawCameraGUI then edits, in
 * place, the shake entry picked by curShakeIndex and the camera view fields. DrawGUIArea1 supplies
 * the id and index inputs and the load button. All drawing uses GUILayout, so it must run during
 * an OnGUI pass with every Begin call matched by its End.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PlayerSkillEditor : MonoBehaviour
{
    private DataBase database;

    public int skillid;
    public int curShakeIndex;

    public List<ShakeParamConfig> shakeInfoList = new List<ShakeParamConfig>();
    /// <summary>
    /// Filled alongside shakeInfoList, in the same order, from a second lookup of each shake param.
    /// </summary>
    private List<ShakeParamConfig> shakeInfoInit = new List<ShakeParamConfig>();
    public CameraViewParamConfig cameraviewInfo = new CameraViewParamConfig();
    private CameraViewParamConfig cameraviewInfoInit = new CameraViewParamConfig();

    public SkillTemplate skillinfo;

    void Start()
    {


    }
    bool shakeGUI =false;
    bool ShowCameraInfo = false;
    bool showSkillinfo = false;

    /// <summary>
    /// Input that does not parse, such as an empty field or "12a", returns the previous value, so a
    /// half-typed entry leaves the setting unchanged.
    /// </summary>
    private static int ParseInt(string text, int fallback)
    {
        int value;
        return int.TryParse(text, out value) ? value : fallback;
    }

    private static float ParseFloat(string text, float fallback)
    {
        float value;
        return float.TryParse(text, out value) ? value : fallback;
    }

    private void DrawGUIArea1()
    {

        GUI.enabled = true;
        GUILayout.BeginVertical();
        GUILayout.Space(10);

        GUILayout.BeginHorizontal();
        GUILayout.Space(10);
        GUILayout.Label("请输入想要释放的技能id");
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        // curShakeIndex picks which loaded shake entry DrawCameraGUI edits.
        skillid = ParseInt(GUILayout.TextField(skillid + "", GUILayout.Width(100)), skillid);
        curShakeIndex = ParseInt(GUILayout.TextField(curShakeIndex + "", GUILayout.Width(100)), curShakeIndex);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        if (GUILayout.Button("编辑技能相机效果", GUILayout.Width(150)))
        {
            // When the database is available, reloading replaces the lists and the camera view
            // config, discarding edits held in them.
            ReadSkillInfo();
        }
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        GUILayout.Space(50);

        GUILayout.BeginHorizontal();
        if (GUILayout.Button("保存当前设置", GUILayout.Width(150)))
        {
            // Application.CaptureScreenshot saves an image of the screen under the name "shake
            // param".
            Application.CaptureScreenshot("shake param");
        }
        GUILayout.EndHorizontal();

        GUILayout.EndVertical();

        GUI.enabled = true;
    }
    private void DrawCameraGUI()
    {
        // Every exit must close this area with EndArea, so the early return below calls it first.
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));

        ShakeParamConfig tar = null;
        // An index outside the loaded list, including any index when nothing is loaded, draws
        // nothing.
        if (curShakeIndex >= 0 && curShakeIndex < shakeInfoList.Count)
        {
            tar = shakeInfoList[curShakeIndex];
        }
        if(tar == null)
        {
            GUILayout.EndArea();
            return;
        }

        GUILayout.BeginHorizontal();
        GUILayout.Space(200);

        GUILayout.BeginVertical();
        GUILayout.Space(20);
        GUILayout.BeginHorizontal();
        GUILayout.BeginVertical(GUILayout.Width(300));
        GUILayout.Label("shake id" + tar.ShakeLevel, GUILayout.Width(100));

        GUILayout.Label("Number of Shakes: " + tar.ShakeNum);
        // The slider returns a float in 1..10 that the cast truncates, e.g. 3.8 becomes 3; the
        // result is written to _shakeNum rather than ShakeNum.
        tar._shakeNum = (int)GUILayout.HorizontalSlider(tar.ShakeNum, 1, 10);

        {
            Vector3 value = new Vector3(tar.ShakeAmountX, tar.ShakeAmountY, tar.ShakeAmountZ);
            GUILayout.Label("Shake Amount: " + value.ToString());
            float x = GUILayout.HorizontalSlider(tar.ShakeAmountX, 0, 4);
            float y = GUILayout.HorizontalSlider(tar.ShakeAmountY, 0, 4);
            float z = GUILayout.HorizontalSlider(tar.ShakeAmountZ, 0, 4);
            if (x != tar.ShakeAmountX)
            {
                tar.ShakeAmountX = x;
            }
            if (y != tar.ShakeAmountY)
            {
                tar.ShakeAmountY = y;
            }
            if (z != tar.ShakeAmountZ)
            {
                tar.ShakeAmountZ = z;
            }
        }

        {
            Vector3 value = new Vector3(tar.RotationAmountX, tar.RotationAmountY, tar.RotationAmountZ);
            GUILayout.Label("Rotation Amount: " + value.ToString());
            float x = GUILayout.HorizontalSlider(tar.RotationAmountX, 0, 10);
            float y = GUILayout.HorizontalSlider(tar.RotationAmountY, 0, 10);
            float z = GUILayout.HorizontalSlider(tar.RotationAmountZ, 0, 10);
            if (x != tar.RotationAmountX)
            {
                tar.RotationAmountX = x;
            }
            if (y != tar.RotationAmountY)
            {
                tar.RotationAmountY = y;
            }
            if (z != tar.RotationAmountZ)
            {
                tar.RotationAmountZ = z;
            }
        }

        GUILayout.Label("Distance: " + tar.Distance.ToString("0.00"));
        tar.Distance = GUILayout.HorizontalSlider(tar.Distance, 0, 0.1f);

        GUILayout.Label("Speed: " + tar.Speed.ToString("0.00"));
        tar.Speed = GUILayout.HorizontalSlider(tar.Speed, 1, 100);

        // Decay runs 0..1 and is shown as a percentage, e.g. 0.25 appears as 25.00%.
        GUILayout.Label("Decay: " + tar.Decay.ToString("0.00%"));
        tar.Decay = GUILayout.HorizontalSlider(tar.Decay, 0, 1);

        tar.ShakeDelay = ParseInt(GUILayout.TextField(tar.ShakeDelay + "", GUILayout.Width(100)), tar.ShakeDelay);
        GUILayout.Space(5);
        if (cameraviewInfo != null)
        {
            GUILayout.BeginVertical();
            GUILayout.Label("camera view id " +cameraviewInfo.CameraMoveID, GUILayout.Width(100));
            cameraviewInfo.TargetView = ParseInt(GUILayout.TextField(cameraviewInfo.TargetView + "", GUILayout.Width(100)), cameraviewInfo.TargetView);
            cameraviewInfo.ToSpeed = ParseFloat(GUILayout.TextField(cameraviewInfo.ToSpeed + "", GUILayout.Width(100)), cameraviewInfo.ToSpeed);
            cameraviewInfo.BackSpeed = ParseFloat(GUILayout.TextField(cameraviewInfo.BackSpeed + "", GUILayout.Width(100)), cameraviewInfo.BackSpeed);
            cameraviewInfo.ArriveStay = ParseFloat(GUILayout.TextField(cameraviewInfo.ArriveStay + "", GUILayout.Width(100)), cameraviewInfo.ArriveStay);
            cameraviewInfo.StartDelay = ParseInt(GUILayout.TextField(cameraviewInfo.StartDelay + "", GUILayout.Width(100)), cameraviewInfo.StartDelay);
            GUILayout.EndVertical();
        }
        // Closes the nested groups in reverse order: the 300-wide column, the inner row, the outer
        // column, then the outer row.
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUI.enabled = true;
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }

    private void DrawSkillInfoGUI()
    {
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
        
        // Without a loaded skill the area is closed at once, keeping Begin/End pairs balanced.
        if (skillinfo == null)
        {
            GUILayout.EndArea();
            return;
        }

        GUILayout.BeginVertical();
        GUILayout.EndVertical();
        GUILayout.EndArea();
    }
    public void ReadSkillInfo()
    {
        // Without a database the call does nothing and the previous lists and configs stay.
        if (SystemManager.database != null)
        {
            shakeInfoList.Clear();
            shakeInfoInit.Clear();

            skillinfo = SystemManager.database.GetSkill(skillid);
            // On an unknown id the lists stay empty, so DrawCameraGUI draws nothing, while
            // cameraviewInfo keeps the previous config.
            if (skillinfo == null)
            {
                Debug.LogError("this skillid  camerashake is null" + skillid);
                return;
            }
            // Zero slots are skipped, so positions shift: with ShakeType 0, ShakeType1 7 and
            // ShakeType2 9, index 0 holds the params for 7 and index 1 those for 9.
            if (skillinfo.ShakeType != 0)
            {
                shakeInfoList.Add(SystemManager.database.GetShakeParam(skillinfo.ShakeType));
                shakeInfoInit.Add(SystemManager.database.GetShakeParam(skillinfo.ShakeType));
            }
            if (skillinfo.ShakeType1 != 0)
            {
                shakeInfoList.Add(SystemManager.database.GetShakeParam(skillinfo.ShakeType1));
                shakeInfoInit.Add(SystemManager.database.GetShakeParam(skillinfo.ShakeType1));
            }
            if (skillinfo.ShakeType2 != 0)
            {
                shakeInfoList.Add(SystemManager.database.GetShakeParam(skillinfo.ShakeType2));
                shakeInfoInit.Add(SystemManager.database.GetShakeParam(skillinfo.ShakeType2));
            }
            // Replaced by whatever the lookup returns; DrawCameraGUI skips the camera view fields
            // when it is null.
            cameraviewInfo = SystemManager.database.GetCameraViewParam(skillinfo.CameraMoveType);
            cameraviewInfoInit = cameraviewInfo;
        }
    }
}
