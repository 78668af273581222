/*
 * Drives the stage visuals from a step value from 0 to 8. Start looks up the two tile roots and
 * the box by scene name, caches the box's Image and registers this component with
 * Manager.Instance, so the update methods must not run before Start. UpdateTile shows one tile
 * root per step and fades its sprites. UpdateBox sets the box image's alpha on a curve that rises
 * and falls, peaking at step 4.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts
{
    public class Stage : MonoBehaviour
    {
        GameObject _whiteTileRoot;
        GameObject _blackTileRoot;
        GameObject _box;
        Image _boxImage;
        float _boxAlphaOffset = 0.1f;

        void Start()
        {
            // GameObject.Find only returns active objects, so the white root is looked up before
            // it is hidden; a missing name gives null and an exception on the next line.
            _whiteTileRoot = GameObject.Find("WhiteTileRoot");
            _whiteTileRoot.SetActive(false);

            _blackTileRoot = GameObject.Find("BlackTileRoot");

            _box = GameObject.Find("Box");
            _boxImage = _box.GetComponent<Image>();

            Manager.Instance.Stage = this;
        }

        public void UpdateTile(int moonStep)
        {
            // Steps 3 to 5 show the white root; every other step, including values outside 0 to 8,
            // shows the black root.
            if (IsBlack(moonStep))
            {
                _blackTileRoot.SetActive(true);
                _whiteTileRoot.SetActive(false);

                // Example: step 2 gives the black root alpha 0.5, and step 4 gives the white root
                // alpha 1.
                float alpha = GetBlackAlphaValue(moonStep);
                ChangeAlpha(_blackTileRoot, alpha);
            }
            else
            {
                _whiteTileRoot.SetActive(true);
                _blackTileRoot.SetActive(false);

                float alpha = GetWhiteAlphaValue(moonStep);
                ChangeAlpha(_whiteTileRoot, alpha);
            }
        }

        public void UpdateBox(int moonStep)
        {
            float alpha = 0;
            // Alpha climbs by 0.2 per step to 0.8 at step 4, then falls back the same way; a step
            // outside 0 to 8 leaves alpha at 0.
            switch (moonStep)
            {
                case 0:
                    alpha = 0f;
                    break;
                case 1:
                    alpha = 0.2f;
                    break;
                case 2:
                    alpha = 0.4f;
                    break;
                case 3:
                    alpha = 0.6f;
                    break;
                case 4:
                    alpha = 0.8f;
                    break;
                case 5:
                    alpha = 0.6f;
                    break;
                case 6:
                    alpha = 0.4f;
                    break;
                case 7:
                    alpha = 0.2f;
                    break;
                case 8:
                    alpha = 0f;
                    break;
            }

            // Only alpha changes; the image's existing RGB is kept.
            _boxImage.color = new Color(_boxImage.color.r,
                                        _boxImage.color.g,
                                        _boxImage.color.b,
                                        alpha);
        }

        bool IsBlack(int moonStep)
        {
            switch (moonStep)
            {
                case 0:
                case 1:
                case 2:
                    return true;
                case 3:
                case 4:
                case 5:
                    return false;
                case 6:
                case 7:
                case 8:
                    return true;
            }

            return true;
        }

        private void ChangeAlpha(GameObject target, float alpha)
        {
            // The result includes the root's own renderer and, by default, skips inactive
            // children.
            SpriteRenderer[] spriteRenderers = target.GetComponentsInChildren<SpriteRenderer>();
            foreach (var spriteRenderer in spriteRenderers)
            {
                // Red is copied into green and blue, so each sprite turns gray at its red level:
                // (0.8, 0.3, 0.1) becomes (0.8, 0.8, 0.8) with the new alpha.
                float colorValue = spriteRenderer.color.r;
                spriteRenderer.color = new Color(colorValue, colorValue, colorValue, alpha);
            }
        }

        private float GetBlackAlphaValue(int moonStep)
        {
            switch (moonStep)
            {
                case 0:
                case 1:
                    return 1;
                case 2:
                case 6:
                    return 0.5f;
                case 7:
                case 8:
                    return 1;
            }

            // A step outside 0 to 8 is treated as black by IsBlack and reaches this line, so the
            // black root is shown fully transparent.
            return 0;
        }
        private float GetWhiteAlphaValue(int moonStep)
        {
            switch (moonStep)
            {
                case 3:
                case 5:
                    return 0.5f;
                case 4:
                    return 1;
            }

            // UpdateTile only calls this for steps 3 to 5, so it never reaches this fallback.
            return 0;
        }
    }
}
