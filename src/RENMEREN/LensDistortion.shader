// Barrel or pincushion distortion: r' = r * (1 + k r^2 + kcube r^3) * _Scale, each colour channel a little apart.
Shader "Hidden/KMKZ/LensDistortion Shader"
{
	Properties { _MainTex ("", 2D) = "white" {} _Scale ("", Float) = 0.95 _K ("", Float) = 0.2 _Kcube ("", Float) = 0 _ChromaticAberration ("", Float) = 0.1 }
	SubShader
	{
		ZTest Always Cull Off ZWrite Off
		Pass
		{
			CGPROGRAM
			#pragma vertex vert_img
			#pragma fragment frag
			#include "UnityCG.cginc"
			sampler2D _MainTex;
			float _Scale, _K, _Kcube, _ChromaticAberration;
			float2 distort(float2 d, float k)
			{
				float r2 = dot(d, d);
				return d * (1 + k * r2 + _Kcube * r2 * sqrt(r2)) * _Scale + 0.5;
			}
			float4 frag(v2f_img i) : SV_Target
			{
				float2 d = i.uv - 0.5;
				float r = tex2D(_MainTex, distort(d, _K + _ChromaticAberration * 0.1)).r;
				float g = tex2D(_MainTex, distort(d, _K)).g;
				float b = tex2D(_MainTex, distort(d, _K - _ChromaticAberration * 0.1)).b;
				return float4(r, g, b, 1);
			}
			ENDCG
		}
	}
}
