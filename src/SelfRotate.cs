using UnityEngine;

/// <summary>
/// 自转（天空盒等）：每秒绕各轴转 speed 度
/// </summary>
public class SelfRotate : MonoBehaviour
{
    public Vector3 speed = new Vector3(0, 1f, 0);

    void Update()
    {
        transform.Rotate(speed * Time.deltaTime);
    }
}
