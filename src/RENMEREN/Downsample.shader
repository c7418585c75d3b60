// Copies the picture into a smaller texture, averaged by bilinear filtering.
Shader "Hidden/KMKZ/Downsample Shader"
{
	Properties { _MainTex ("", 2D) = "white" {} }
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
			float4 frag(v2f_img i) : SV_Target { return tex2D(_MainTex, i.uv); }
			ENDCG
		}
	}
}
