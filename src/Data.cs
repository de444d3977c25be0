/*
 * Builds the API's fixed lookup data from hard-coded values and embedded resources: a sparse
 * altitude table, a rank table parsed from an XML resource, and country border outlines parsed
 * from whitespace-separated text resources. The three methods share no state and can be called in
 * any order. GetRanks and GetCountryBorders throw on malformed resource content instead of
 * skipping entries. A caller that needs the data repeatedly has to keep the result, because every
 * call rebuilds it from scratch.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using Dravolia.WiretapAPI.Properties;

namespace Dravolia.WiretapAPI
{
   /// <summary>
   /// The Data class holds all the static lookup data available in the API.
   /// </summary>
   public static class Data
   {
      /// <summary>
      /// Get the heightmap required to calculate altitude.
      /// </summary>
      /// <param name="minLength">The minimum length of the array (the array always holds at least 801 elements).</param>
      /// <returns>An array of ints with non-zero elevation points representing the heightmap.</returns>
      public static int[] GetAltitudes(int minLength)
      {
         // The table has at least 801 slots, indexes 0 through 800, because the highest hard-coded
         // entry is index 800. A smaller minLength never shortens it.
         int length = 801;
         // Enlarging only pads the end. For minLength 1000 the array has 1000 slots, and indexes
         // 801 to 999 stay 0.
         if (minLength > length) length = minLength;
         // A new int array starts as all zeros, so every index not assigned below reads as 0,
         // including index 0. The entries are sparse rather than a continuous series.
         int[] heights = new int[length];
         heights[1] =23;
         heights[2] =2;
         heights[23] =202;
         heights[24] =484;
         heights[25] =59;
         heights[26] =52;
         heights[28] =50;
         heights[32] =38;
         heights[36] =40;
         heights[39] =46;
         heights[41] =41;
         heights[42] =64;
         heights[43] =93;
         heights[44] =165;
         heights[45] =532;
         heights[46] =452;
         heights[47] =41;
         heights[48] =35;
         heights[50] =37;
         heights[51] =143;
         heights[52] =70;
         heights[53] =128;
         heights[54] =101;
         heights[55] =160;
         heights[56] =518;
         heights[57] =528;
         heights[58] =485;
         heights[59] =497;
         heights[60] =305;
         heights[61] =185;
         heights[62] =135;
         heights[63] =52;
         heights[66] =40;
         heights[67] =98;
         heights[68] =65;
         heights[69] =88;
         heights[70] =395;
         heights[71] =600;
         heights[72] =605;
         heights[73] =525;
         heights[74] =335;
         heights[75] =140;
         heights[77] =37;
         heights[81] =166;
         heights[84] =32;
         heights[86] =40;
         heights[87] =98;
         heights[88] =40;
         heights[90] =30;
         heights[92] =30;
         heights[93] =163;
         heights[94] =137;
         heights[95] =87;
         heights[96] =290;
         heights[97] =453;
         heights[98] =486;
         heights[99] =482;
         heights[100] =462;
         heights[101] =454;
         heights[102] =495;
         heights[103] =355;
         heights[104] =221;
         heights[105] =204;
         heights[106] =457;
         heights[107] =364;
         heights[108] =274;
         heights[109] =305;
         heights[111] =210;
         heights[112] =20;
         heights[113] =33;
         heights[114] =28;
         heights[115] =35;
         heights[122] =59;
         heights[124] =88;
         heights[127] =268;
         heights[128] =7;
         heights[129] =297;
         heights[130] =309;
         heights[131] =213;
         heights[132] =381;
         heights[133] =482;
         heights[134] =511;
         heights[135] =472;
         heights[136] =384;
         heights[137] =448;
         heights[138] =442;
         heights[139] =316;
         heights[140] =389;
         heights[141] =314;
         heights[142] =261;
         heights[143] =311;
         heights[144] =215;
         heights[145] =18;
         heights[146] =14;
         heights[147] =38;
         heights[148] =26;
         heights[149] =73;
         heights[150] =67;
         heights[151] =58;
         heights[152] =91;
         heights[155] =49;
         heights[156] =78;
         heights[157] =84;
         heights[163] =81;
         heights[164] =538;
         heights[165] =280;
         heights[166] =220;
         heights[167] =360;
         heights[168] =338;
         heights[169] =215;
         heights[170] =466;
         heights[171] =410;
         heights[172] =450;
         heights[173] =469;
         heights[174] =198;
         heights[175] =238;
         heights[176] =235;
         heights[177] =221;
         heights[178] =133;
         heights[180] =9;
         heights[181] =9;
         heights[182] =14;
         heights[183] =9;
         heights[184] =50;
         heights[185] =27;
         heights[186] =32;
         heights[187] =31;
         heights[191] =53;
         heights[192] =56;
         heights[193] =62;
         heights[194] =194;
         heights[195] =140;
         heights[196] =120;
         heights[198] =85;
         heights[199] =264;
         heights[201] =84;
         heights[202] =273;
         heights[203] =255;
         heights[204] =418;
         heights[205] =250;
         heights[206] =308;
         heights[207] =308;
         heights[208] =428;
         heights[209] =133;
         heights[210] =175;
         heights[211] =341;
         heights[213] =136;
         heights[216] =136;
         heights[218] =172;
         heights[219] =293;
         heights[220] =9;
         heights[221] =26;
         heights[222] =17;
         heights[223] =21;
         heights[225] =20;
         heights[226] =44;
         heights[227] =55;
         heights[228] =30;
         heights[229] =162;
         heights[230] =108;
         heights[231] =90;
         heights[235] =90;
         heights[241] =108;
         heights[244] =99;
         heights[245] =236;
         heights[247] =104;
         heights[249] =133;
         heights[250] =209;
         heights[251] =87;
         heights[252] =376;
         heights[253] =229;
         heights[258] =134;
         heights[259] =148;
         heights[260] =215;
         heights[261] =15;
         heights[262] =12;
         heights[263] =6;
         heights[264] =20;
         heights[266] =8;
         heights[267] =20;
         heights[268] =20;
         heights[269] =3;
         heights[270] =20;
         heights[272] =21;
         heights[273] =168;
         heights[274] =84;
         heights[276] =105;
         heights[279] =258;
         heights[280] =259;
         heights[282] =111;
         heights[284] =172;
         heights[286] =177;
         heights[290] =133;
         heights[296] =131;
         heights[299] =171;
         heights[300] =220;
         heights[301] =155;
         heights[304] =99;
         heights[307] =87;
         heights[310] =137;
         heights[311] =2;
         heights[312] =2;
         heights[313] =8;
         heights[314] =2;
         heights[320] =2;
         heights[321] =5;
         heights[322] =23;
         heights[323] =3;
         heights[324] =3;
         heights[327] =55;
         heights[328] =127;
         heights[329] =117;
         heights[330] =107;
         heights[332] =250;
         heights[333] =232;
         heights[334] =229;
         heights[335] =223;
         heights[337] =247;
         heights[338] =206;
         heights[339] =160;
         heights[340] =245;
         heights[341] =206;
         heights[342] =238;
         heights[343] =344;
         heights[347] =72;
         heights[348] =166;
         heights[349] =98;
         heights[350] =2;
         heights[351] =2;
         heights[352] =2;
         heights[353] =2;
         heights[354] =5;
         heights[355] =2;
         heights[359] =2;
         heights[360] =2;
         heights[362] =15;
         heights[363] =20;
         heights[364] =9;
         heights[365] =101;
         heights[366] =75;
         heights[367] =44;
         heights[368] =123;
         heights[369] =130;
         heights[370] =186;
         heights[372] =137;
         heights[373] =239;
         heights[374] =183;
         heights[375] =218;
         heights[376] =191;
         heights[377] =122;
         heights[378] =123;
         heights[379] =67;
         heights[380] =151;
         heights[381] =84;
         heights[382] =64;
         heights[387] =85;
         heights[389] =2;
         heights[390] =2;
         heights[392] =133;
         heights[394] =3;
         heights[396] =3;
         heights[397] =41;
         heights[398] =64;
         heights[399] =41;
         heights[400] =75;
         heights[401] =37;
         heights[402] =43;
         heights[403] =75;
         heights[406] =145;
         heights[408] =143;
         heights[409] =149;
         heights[410] =221;
         heights[411] =197;
         heights[412] =157;
         heights[413] =112;
         heights[414] =172;
         heights[415] =85;
         heights[418] =64;
         heights[421] =2;
         heights[422] =3;
         heights[423] =2;
         heights[428] =6;
         heights[434] =8;
         heights[437] =14;
         heights[438] =12;
         heights[439] =58;
         heights[440] =43;
         heights[442] =21;
         heights[448] =20;
         heights[449] =91;
         heights[450] =134;
         heights[452] =139;
         heights[455] =145;
         heights[456] =145;
         heights[457] =98;
         heights[458] =114;
         heights[459] =70;
         heights[460] =5;
         heights[461] =9;
         heights[462] =2;
         heights[463] =3;
         heights[464] =41;
         heights[465] =15;
         heights[467] =14;
         heights[468] =24;
         heights[469] =15;
         heights[473] =37;
         heights[474] =98;
         heights[477] =38;
         heights[478] =136;
         heights[479] =101;
         heights[480] =122;
         heights[489] =81;
         heights[492] =52;
         heights[494] =20;
         heights[495] =8;
         heights[496] =23;
         heights[497] =23;
         heights[498] =38;
         heights[499] =34;
         heights[500] =34;
         heights[501] =123;
         heights[502] =29;
         heights[505] =38;
         heights[506] =69;
         heights[507] =55;
         heights[508] =58;
         heights[509] =95;
         heights[510] =125;
         heights[513] =5;
         heights[514] =14;
         heights[515] =32;
         heights[516] =30;
         heights[517] =18;
         heights[518] =21;
         heights[519] =44;
         heights[520] =26;
         heights[521] =67;
         heights[529] =130;
         heights[530] =85;
         heights[532] =3;
         heights[533] =114;
         heights[534] =3;
         heights[535] =29;
         heights[536] =30;
         heights[537] =128;
         heights[538] =166;
         heights[539] =26;
         heights[540] =172;
         heights[541] =98;
         heights[542] =76;
         heights[543] =104;
         heights[546] =91;
         heights[547] =5;
         heights[548] =11;
         heights[549] =9;
         heights[550] =127;
         heights[551] =120;
         heights[552] =105;
         heights[553] =111;
         heights[554] =133;
         heights[556] =20;
         heights[561] =27;
         heights[562] =3;
         heights[563] =68;
         heights[564] =136;
         heights[565] =47;
         heights[566] =188;
         heights[567] =59;
         heights[569] =17;
         heights[572] =90;
         heights[573] =44;
         heights[574] =2;
         heights[575] =5;
         heights[576] =82;
         heights[577] =5;
         heights[578] =50;
         heights[579] =6;
         heights[581] =3;
         heights[586] =38;
         heights[589] =8;
         heights[592] =2;
         heights[593] =1;
         heights[594] =2;
         heights[595] =47;
         heights[596] =15;
         heights[597] =2;
         heights[598] =2;
         heights[599] =2;
         heights[600] =2;
         heights[601] =130;
         heights[602] =46;
         heights[603] =46;
         heights[604] =2;
         heights[605] =76;
         heights[606] =162;
         heights[607] =34;
         heights[608] =152;
         heights[609] =302;
         heights[610] =424;
         heights[614] =129;
         heights[616] =223;
         heights[617] =222;
         heights[618] =169;
         heights[619] =285;
         heights[620] =272;
         heights[621] =232;
         heights[623] =146;
         heights[624] =227;
         heights[636] =1;
         heights[637] =1;
         heights[645] =1;
         heights[646] =1;
         heights[650] =1;
         heights[651] =1;
         heights[656] =1;
         heights[657] =1;
         heights[658] =1;
         heights[659] =1;
         heights[660] =1;
         heights[661] =11;
         heights[662] =1;
         heights[663] =1;
         heights[664] =1;
         heights[665] =4;
         heights[666] =20;
         heights[667] =1;
         heights[668] =1;
         heights[681] =54;
         heights[682] =179;
         heights[683] =120;
         heights[686] =374;
         heights[687] =358;
         heights[688] =494;
         heights[689] =165;
         heights[697] =123;
         heights[698] =382;
         heights[701] =155;
         heights[702] =111;
         heights[703] =47;
         heights[704] =260;
         heights[705] =103;
         heights[706] =69;
         heights[707] =70;
         heights[711] =186;
         heights[712] =180;
         heights[713] =208;
         heights[714] =288;
         heights[715] =206;
         heights[716] =260;
         heights[717] =219;
         heights[718] =260;
         heights[721] =46;
         heights[724] =65;
         heights[726] =38;
         heights[727] =86;
         heights[728] =63;
         heights[729] =84;
         heights[730] =81;
         heights[731] =97;
         heights[733] =34;
         heights[734] =95;
         heights[735] =68;
         heights[737] =176;
         heights[741] =105;
         heights[742] =163;
         heights[743] =1;
         heights[744] =94;
         heights[745] =40;
         heights[746] =1;
         heights[747] =208;
         heights[748] =113;
         heights[749] =1;
         heights[750] =1;
         heights[751] =146;
         heights[752] =41;
         heights[753] =1;
         heights[754] =6;
         heights[755] =1;
         heights[756] =2;
         heights[757] =1;
         heights[758] =1;
         heights[759] =91;
         heights[760] =246;
         heights[763] =98;
         heights[764] =482;
         heights[765] =302;
         heights[767] =112;
         heights[770] =112;
         heights[772] =511;
         heights[773] =427;
         heights[774] =217;
         heights[775] =160;
         heights[776] =133;
         heights[777] =124;
         heights[781] =98;
         heights[785] =22;
         heights[786] =268;
         heights[787] =24;
         heights[788] =223;
         heights[789] =4;
         heights[791] =4;
         heights[793] =1;
         heights[794] =1;
         heights[800] =115;

         // A new array is built on each call, so the caller owns it and writing to it does not
         // change what later calls return.
         return heights;
      }

      /// <summary>
      /// Gets the list of ranks represented in the sitrep.
      /// </summary>
      /// <returns>An array of rank objects.</returns>
      /// <remarks>The ranks are indexed by level and hold a name for each country and branch.</remarks>
      public static Rank[] GetRanks()
      {
         XmlDocument doc = new XmlDocument();
         // Clearing the resolver stops LoadXml from fetching any external DTD or entity that the
         // resource text refers to.
         doc.XmlResolver = null;
         doc.LoadXml(Resources.ranklist);
         // The level attribute indexes straight into this array, so each level must be 0 to 25; a
         // larger value throws IndexOutOfRangeException. Levels absent from the XML leave null
         // slots, which callers must expect.
         Rank[] ranks = new Rank[26];
         // Only rank elements that sit directly under the ranklist root element are read.
         foreach (XmlNode rankNode in doc.SelectNodes("/ranklist/rank"))
         {
            // If the level, type, country or branch attribute is missing, the Attributes indexer
            // returns null and the .Value access throws. int.Parse throws on text that is not
            // numeric.
            int level = int.Parse(rankNode.Attributes["level"].Value);
            string type = rankNode.Attributes["type"].Value;
            // The grid is indexed as [country, branch], so country must be 0 to 4 and branch 0 to
            // 3. Any country and branch pair not listed in the XML stays null.
            string[,] names = new string[5,4];
            // Every child of a rank is treated as a country element and every grandchild as a
            // branch name. Any other node type at those depths, such as a comment, has no
            // attributes and makes the lookups throw.
            foreach (XmlNode branchNode in rankNode.ChildNodes)
            {
               int country = int.Parse(branchNode.Attributes["country"].Value);
               foreach (XmlNode nameNode in branchNode.ChildNodes)
               {
                  int branch = int.Parse(nameNode.Attributes["branch"].Value);
                  // A repeated country and branch pair within one rank overwrites the earlier
                  // name.
                  names[country,branch] = nameNode.InnerText;
               }
            }
            // A repeated level replaces the Rank stored earlier for that level.
            ranks[level] = new Rank(level, type, names);
         }
         return ranks;
      }

      /// <summary>
      /// Gets the coordinates making up the borders of each country, starting with Belgium.
      /// </summary>
      /// <returns>The list of country borders in the map.</returns>
      public static List<CountryBorder> GetCountryBorders()
      {
         // The order of this list becomes the order of the returned borders.
         List<string> data = new List<string>();
         data.Add(Resources.border_belgium);
         data.Add(Resources.border_france);
         data.Add(Resources.border_germany);
         data.Add(Resources.border_luxembourg);
         data.Add(Resources.border_netherlands);
         data.Add(Resources.border_uk);
         List<CountryBorder> borders = new List<CountryBorder>();
         foreach (string borderData in data)
         {
            string id = null;
            PointF pos = new PointF();
            List<PointF[]> outline = new List<PointF[]>();
            List<PointF> line = new List<PointF>();
            // An empty separator array makes Split break on any whitespace. RemoveEmptyEntries
            // drops the blank tokens that runs of spaces or line breaks would otherwise produce.
            string[] tokens = borderData.Split(new char[0],StringSplitOptions.RemoveEmptyEntries);
            // Tokens are consumed in pairs. The bound Length-1 guarantees that tokens[i+1] exists,
            // so a trailing unpaired token is ignored. Because i jumps from 0 to 2, the token at
            // index 1 is never read.
            for (int i = 0; i < tokens.Length-1; i+=2)
            {
               if (i == 0)
               {
                  // The first token becomes the CountryBorder id. If the resource holds fewer than
                  // two tokens, the loop never runs and id stays null.
                  id = tokens[i];
               }
               else if (tokens[i] == "END")
               {
                  // END closes the current ring. The points are copied into their own array, so
                  // clearing the reused line list afterwards does not empty the stored ring.
                  PointF[] pts = new PointF[line.Count];
                  line.CopyTo(pts);
                  outline.Add(pts);
                  line.Clear();
                  // Together with the loop step, this moves past four tokens: END and the three
                  // that follow it. With END at index 10, the next token examined is at index 14.
                  i+=2;
               }
               else
               {
                  float x;
                  float y;
                  try
                  {
                     // InvariantCulture makes the dot the decimal separator, whatever the
                     // machine's locale.
                     x = float.Parse(tokens[i], System.Globalization.CultureInfo.InvariantCulture);
                     y = float.Parse(tokens[i+1], System.Globalization.CultureInfo.InvariantCulture);
                  }
                  catch (Exception e)
                  {
                     // The new message names the pair that failed, and the original exception is
                     // kept as InnerException.
                     throw new Exception(String.Format("Failed to parse '{0}','{1}': {2}", tokens[i], tokens[i+1], e.Message),e);
                  }
                  // The first coordinate pair becomes the border's position and is not part of any
                  // ring. PointF.IsEmpty is true only for (0,0), so a leading pair of zeros leaves
                  // pos empty, and the next pair is taken as the position instead.
                  if (pos.IsEmpty)
                  {
                     pos = new PointF(x,y);
                  }
                  else
                  {
                     // Every later pair goes into the current ring until the next END. Points left
                     // after the last END never reach the outline.
                     line.Add(new PointF(x,y));
                  }
               }
            }
            // id, pos and outline are declared inside the per-resource loop, so each border gets
            // its own values and none carry over from the previous resource.
            borders.Add(new CountryBorder(id, pos, outline));
         }
         return borders;
      }
   }
}
