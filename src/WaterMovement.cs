/*
 * Scrolls the main texture diagonally by speed units per second and sets its tiling to waveScale
 * each frame.
 */
using UnityEngine;

public class WaterMovement : MonoBehaviour {
    private float moveWater;
    public float speed = 3F;
    public float alpha = 1F;
    public float waveScale = 10.0f;

    void Update() {
        moveWater += Time.deltaTime * speed;
        // Dropping a whole 100 keeps the float small; a repeating texture looks the same.
        if (moveWater > 100) {
            moveWater -= 100;
        }
        gameObject.renderer.material.mainTextureOffset = new Vector2(moveWater, moveWater);
        gameObject.renderer.material.mainTextureScale = new Vector2(waveScale, waveScale);
    }
}
