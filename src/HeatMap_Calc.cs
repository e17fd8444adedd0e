/*
 * Turns a list of gaze points into up to two PNG images that are the size of the screen and saved
 * in the player's record folder. Calc limits the point count to the rows of pos, creates the
 * folder, and then calls SaveHeatMap and/or SaveLine as its flags ask. SaveHeatMap adds up a
 * cone-shaped weight around each point, scales the sum by its maximum and colors it. SaveLine
 * joins consecutive points with a line on a transparent background. Both flip y, because the
 * points have their origin at the bottom left and the bitmaps at the top left.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// 視線の記録からヒートマップ画像と視線の軌跡の画像を作る。
/// </summary>
public class HeatMap_Calc : MonoBehaviour
{
    /// <summary>
    /// 作業スレッドから呼ばれる（Unityのオブジェクトには触れない）。
    /// 画像は画面の大きさで、YOUR_RECORD/プレイヤー名/ に保存する。
    /// </summary>
    public class Calc_Class
    {
        /// <param name="pos">視線の位置[点,0=x 1=y]（画面座標、原点は左下）</param>
        /// <param name="resolution">画面の幅と高さ</param>
        /// <param name="count">使う点の数</param>
        /// <param name="radius">ヒートマップの1点の半径[px]</param>
        /// <param name="heatMap">trueなら 日時_HM.png を作る</param>
        /// <param name="line">trueなら 日時_Line.png を作る</param>
        public void Calc(int[,] pos, int[] resolution, int count, int radius, bool heatMap, bool line, bool third, string playDate, string player)
        {
            int width = resolution[0];
            int height = resolution[1];
            // This keeps the loops from reading past the last row of pos when count is larger.
            count = Math.Min(count, pos.GetLength(0));
            string dirPath = UnityEngine.Application.dataPath + "/../YOUR_RECORD/" + player + "/";
            Directory.CreateDirectory(dirPath);

            if (heatMap)
            {
                SaveHeatMap(pos, count, width, height, radius, dirPath + playDate + "_HM.png");
            }
            if (line)
            {
                SaveLine(pos, count, width, height, dirPath + playDate + "_Line.png");
            }
        }

        //点ごとに半径radiusの円錐状の重みを足し、最大値で割った濃さを 青→緑→黄→赤 の色にする
        private void SaveHeatMap(int[,] pos, int count, int width, int height, int radius, string path)
        {
            float[] density = new float[width * height];
            float max = 0;
            for (int n = 0; n < count; n++)
            {
                int cx = pos[n, 0];
                // Bitmap rows run from top to bottom. With height 1080, a gaze y of 0 becomes row
                // 1079.
                int cy = height - 1 - pos[n, 1];
                for (int y = Math.Max(0, cy - radius); y <= Math.Min(height - 1, cy + radius); y++)
                {
                    for (int x = Math.Max(0, cx - radius); x <= Math.Min(width - 1, cx + radius); x++)
                    {
                        float d = (float)Math.Sqrt((x - cx) * (x - cx) + (y - cy) * (y - cy));
                        if (d >= radius) continue;
                        // The weight falls off linearly from 1 at the center. With radius 10, a
                        // pixel 5 px away gets 0.5, and overlapping points add up.
                        float v = density[y * width + x] += 1f - d / radius;
                        if (v > max) max = v;
                    }
                }
            }

            int[] pixels = new int[width * height];
            for (int i = 0; i < pixels.Length; i++)
            {
                // Dividing by max scales the densest pixel to 1. Pixels that no point reached stay
                // 0, so they remain fully transparent.
                float v = max > 0 ? density[i] / max : 0;
                if (v <= 0) continue;
                // Sample values: at v = 0.25 the color is r 0, g 127, b 127, a 117. At v = 0.5 it
                // is r 127, g 255, b 0. At v = 1 it is r 255, g 0, b 0, a 230.
                int r = (int)(255 * Mathf.Clamp(2 * v - 0.5f, 0, 1));
                int g = (int)(255 * Mathf.Clamp(v < 0.5f ? 2 * v : 2 - 2 * v, 0, 1));
                int b = (int)(255 * Mathf.Clamp(1 - 2 * v, 0, 1));
                int a = (int)(80 + 150 * v);
                pixels[i] = a << 24 | r << 16 | g << 8 | b;
            }

            using (Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            {
                BitmapData data = bmp.LockBits(new System.Drawing.Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < height; y++)
                {
                    // Rows are copied one by one, because Stride can differ from width × 4 bytes.
                    Marshal.Copy(pixels, y * width, data.Scan0 + y * data.Stride, width);
                }
                bmp.UnlockBits(data);
                bmp.Save(path, ImageFormat.Png);
            }
        }

        //点を順に線で結ぶ（背景は透明）
        private void SaveLine(int[,] pos, int count, int width, int height, string path)
        {
            using (Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Pen pen = new Pen(System.Drawing.Color.FromArgb(255, 0, 200, 255), 3))
            {
                g.Clear(System.Drawing.Color.Transparent);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // Starting at 1 joins each point to the one before it. With fewer than two points
                // nothing is drawn, but an empty transparent image is still saved.
                for (int n = 1; n < count; n++)
                {
                    g.DrawLine(pen, pos[n - 1, 0], height - 1 - pos[n - 1, 1], pos[n, 0], height - 1 - pos[n, 1]);
                }
                bmp.Save(path, ImageFormat.Png);
            }
        }
    }
}
