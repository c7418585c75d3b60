// Box blur along _InvResolution.xy, a fixed four texels to each side, for shader model 2 and 3 hardware.
Shader "Hidden/KMKZ/Blur Shader DX9"
{
	Properties { _MainTex ("", 2D) = "white" {} _InvResolution ("", Vector) = (0, 0, 0, 0) }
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
			float4 _InvResolution;
			float4 frag(v2f_img i) : SV_Target
			{
				float4 sum = 0;
				for (int n = -4; n <= 4; n++)
					sum += tex2D(_MainTex, i.uv + _InvResolution.xy * n);
				return sum / 9;
			}
			ENDCG
		}
	}
}
