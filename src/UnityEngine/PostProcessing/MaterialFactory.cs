/*
 * Creates one Material per shader name on first request and returns the cached one on later calls;
 * Dispose releases them all. Get throws ArgumentException when the shader cannot be found.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.PostProcessing
{
    public sealed class MaterialFactory : IDisposable
    {
        Dictionary<string, Material> m_Materials;

        public MaterialFactory()
        {
            m_Materials = new Dictionary<string, Material>();
        }

        public Material Get(string shaderName)
        {
            Material material;

            if (!m_Materials.TryGetValue(shaderName, out material))
            {
                var shader = Shader.Find(shaderName);
                if (shader == null)
                    throw new ArgumentException(string.Format("Shader not found ({0})", shaderName));

                // The name keeps only the text after the last slash, so Hidden/Foo becomes PostFX
                // - Foo; a name without a slash stays whole because LastIndexOf returns -1.
                // DontSave keeps the material out of saved scenes, so it is released through
                // Dispose.
                material = new Material(shader)
                {
                    name = string.Format("PostFX - {0}", shaderName.Substring(shaderName.LastIndexOf("/") + 1)),
                    hideFlags = HideFlags.DontSave
                };

                m_Materials.Add(shaderName, material);
            }

            return material;
        }

        public void Dispose()
        {
            foreach (var mat in m_Materials)
                GraphicsUtils.Destroy(mat.Value);

            // Clearing the cache lets Get build fresh materials if the factory is used again after
            // Dispose.
            m_Materials.Clear();
        }
    }
}
