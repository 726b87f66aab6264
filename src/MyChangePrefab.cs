/*
 * On every enable, re-rolls each coin listed by the GoldCoinCombineController. About 74% become
 * yinBi with audio number four and the silver mesh, and the rest become jinBi with audio seven and
 * the gold mesh.
 */
using UnityEngine;

/// <summary>
/// My change prefab系统功能方面要求结合系统需求修改。
/// </summary>
public class MyChangePrefab : MonoBehaviour
{
    public GoldCoinCombineController conteroller;

    public MeshFilter JinBiMeshFilter;
    public MeshFilter YinBiMeshFilter;

    void OnEnable()
    {
        Transform[] goldcoins = conteroller.goldCoins;
        for (int i = 0; i < goldcoins.Length; i++)
        {
            // Each coin must have a child at index 0 with a MeshFilter beneath it.
            MeshFilter goldCoinChild = goldcoins[i].GetChild(0).GetComponentInChildren<MeshFilter>();
            int number = Random.Range(0, 100);
            // Random.Range(0, 100) yields 0–99. Values 26–99 (74 of 100) give yinBi, and 0–25 (26
            // of 100) give jinBi.
            if (number > 25)// 银币随机率
            {
                goldcoins[i].GetComponent<GoldCoinRoot>().tiaoZiType = TiaoZiType.yinBi;
                goldcoins[i].GetComponent<GoldCoinRoot>().goldAudioNumber = goldAudioNumberEnum.four;
                goldCoinChild.mesh = YinBiMeshFilter.mesh;
            }
            else
            {
                goldcoins[i].GetComponent<GoldCoinRoot>().tiaoZiType = TiaoZiType.jinBi;
                goldcoins[i].GetComponent<GoldCoinRoot>().goldAudioNumber = goldAudioNumberEnum.seven;
                goldCoinChild.mesh = JinBiMeshFilter.mesh;
            }
        }
    }
}
