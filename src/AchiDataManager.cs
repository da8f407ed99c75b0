/*
 * MonoBehaviour whose Start and Update are empty, so attaching it changes nothing.
 */
using UnityEngine;

/// <summary>
/// 成就系统管理
/// </summary>
public class AchiDataManager : MonoBehaviour
{
    void Start()
    {

    }
    void Update()
    {

    }
}
