/*
 * Swaps the shaders on the shared tree and fire materials: they are set in Start, then switched
 * once to an unlit cutout shader when GamePlay.gameOver reaches 2.
 */
using System;
using UnityEngine;
[System.Serializable]
public class MaterialManager : MonoBehaviour
{
    public static Shader[] shadersBackUp;
    public Material[] transparentMaterial;
    public Material treeMaterial, fireMaterial;
    int gameFlag;
    // Use this for initialization
    public virtual void Start()
    {
        gameFlag = 0;
        #region trees
        treeMaterial.shader = Shader.Find("Unlit/Transparent");
        #endregion
        #region fire
        fireMaterial.shader = Shader.Find("Cartoon FX/Mobile Particles Additive Alpha8");
        #endregion
    }
    // Update is called once per frame
    public virtual void Update()
    {
        if (GamePlay.gameOver == 2 && gameFlag == 0)
        {
            treeMaterial.shader = Shader.Find("Unlit/Transparent Cutout");
            fireMaterial.shader = Shader.Find("Unlit/Transparent Cutout");
            // The flag makes the switch happen once, instead of calling Shader.Find every frame
            // while gameOver stays at 2.
            gameFlag = 1;
        }
    }
}
