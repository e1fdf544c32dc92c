/*
 * Maps a string character by character through a fixed 88-entry table, shifting each table
 * position by an amount that depends on where the character sits in the string. No hashing happens
 * here. decode fills the table on its first use, then calls decodeChar for each index.
 */
using System;
using System.Collections.Generic;

public class Sha1Utils
{
    private static List<int> syms = new List<int>
        {33 /*!*/, 35 /*#*/, 36 /*$*/, 37 /*%*/, 40 /*(*/, 41 /*)*/, 42 /***/, 43 /*+*/, 44 /*,*/, 45 /*-*/
        , 47 /*/*/, 58 /*:*/, 59 /*;*/, 61 /*=*/, 62 /*>*/, 63 /*?*/, 64 /*@*/, 91 /*[*/, 93 /*]*/, 94 /*^*/, 95 /*_*/
        , 96 /*`*/, 123 /*{*/, 124 /*|*/, 125 /*}*/, 126
        /*~*/};

    private static List<int> chars = new List<int>();

    //0～9，小写字母a～z，大写字母A～Z，及一些符号 “/”,"@","`",表总个数是88,是偶数

    private const int CHAR_LENGTH = 88;

	private static void initChars()
	{
		// The 26 symbols plus 10 digits and 26 letters of each case give exactly 88 entries. After
		// the first fill the count reaches 88, so the table is built only once.
		if (chars.Count >= CHAR_LENGTH)
		{
			return;
		}
		int j = 0;
		for (int i = 0; i < CHAR_LENGTH; i++)
		{
			chars.Add(syms[j++]);
			if (chars[i] == '/')
			{
				int k = '0';
				int m = i + 1;
				for (; m <= i + 10; m++)
				{
					chars.Add(k++);
				}
				// Advances i past the added run, so the loop's i++ lands on the next free slot.
				i = m - 1;
			}
			else if (chars[i] == '@')
			{
				int p = 'A';

				int m = i + 1;
				for (; m <= i + 26; m++)
				{
					chars.Add(p++);
				}
                i = m - 1;
            }
			else if (chars[i] == '`')
			{
				int p = 'a';
				int m = i + 1;
				for (; m <= i + 26; m++)
				{
					chars.Add(p++);
				}
                i = m - 1;
            }
			else
			{
			}
		}

	}

	private static char decodeChar(int c, int index)
	{
		// 由于不同短字符由不同的套路解析
		// 所以第一个字符作为偏离套路用的参考起点
		int row = (index + 7) * 3;
		// 双数右偏移，单数左偏移
		int direct = (index % 2) == 0 ? 1 : -1;
        // 套路
        int array = chars.IndexOf(c);
		// Example: table position 5 at index 1 gives row 24, shifted left to -19, which wraps to
		// 69. A character missing from the table has IndexOf -1 but still wraps into range.
		int row2 = (array) + (direct * row);
		while (row2 < 0) row2 += CHAR_LENGTH;
		while (row2 >= CHAR_LENGTH) row2 -= CHAR_LENGTH;
		return (char)chars[row2];
	}

	public static string decode(string enc)
	{
		initChars();
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		for (int i = 0; i < enc.Length; i++)
		{
			sb.Append(decodeChar(enc[i], i).ToString());
        }
		return sb.ToString();
	}
}
