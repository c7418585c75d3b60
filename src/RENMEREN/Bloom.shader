// Adds the blurred picture, raised to _Threshold and scaled by _Intensity, to the picture (_BlendMode 0: add, 1: screen).
Shader "Hidden/KMKZ/Bloom Shader"
{
	Properties { _MainTex ("", 2D) = "white" {} _BlurTex ("", 2D) = "black" {} _Intensity ("", Float) = 1 _Threshold ("", Float) = 4 _BlendMode ("", Int) = 0 }
	SubShader
	{
		ZTest Always Cull Off ZWrite Off
		Pass
		{
			CGPROGRAM
			#pragma vertex vert_img
			#pragma fragment frag
			#include "UnityCG.cginc"
			sampler2D _MainTex, _BlurTex;
			float _Intensity, _Threshold;
			int _BlendMode;
			float4 frag(v2f_img i) : SV_Target
			{
				float4 c = tex2D(_MainTex, i.uv);
				float4 b = saturate(pow(tex2D(_BlurTex, i.uv), _Threshold) * _Intensity);
				return _BlendMode == 0 ? c + b : 1 - (1 - c) * (1 - b);
			}
			ENDCG
		}
	}
}
