// Box blur along _InvResolution.xy, _BlurIterations texels to each side.
Shader "Hidden/KMKZ/Blur Shader"
{
	Properties { _MainTex ("", 2D) = "white" {} _InvResolution ("", Vector) = (0, 0, 0, 0) _BlurIterations ("", Float) = 4 }
	SubShader
	{
		ZTest Always Cull Off ZWrite Off
		Pass
		{
			CGPROGRAM
			#pragma vertex vert_img
			#pragma fragment frag
			#pragma target 3.0
			#include "UnityCG.cginc"
			sampler2D _MainTex;
			float4 _InvResolution;
			float _BlurIterations;
			float4 frag(v2f_img i) : SV_Target
			{
				float4 sum = 0;
				for (float n = -_BlurIterations; n <= _BlurIterations; n++)
					sum += tex2D(_MainTex, i.uv + _InvResolution.xy * n);
				return sum / (2 * _BlurIterations + 1);
			}
			ENDCG
		}
	}
}
