using System;

namespace ParserCommon
{
	// UTF8Buffer supports the reading of UTF8 characters
	public class UTF8Buffer:Buffer
	{
		public UTF8Buffer(Buffer b) : base(b) {}

		/// <summary>
		/// Decodes one UTF-8 sequence into a code point, setting eofReached on EOF. For example,
		/// 0xC3 0xA9 gives (0x03 &lt;&lt; 6) | 0x29 = 0xE9.
		/// </summary>
		public override int Read() {
			int ch = base.Read();
			if (ch == EOF) eofReached = true;
			else if (ch >= 128) {
				// The four-byte test must come first, because a 0xF0 lead byte also passes the
				// 0xE0 and 0xC0 masks.
				if ((ch & 0xf0) == 0xf0) {
					int c1 = ch & 0x07;
                    ch = base.Read();
					int c2 = ch & 0x3F;
                    ch = base.Read();
					int c3 = ch & 0x3F;
                    ch = base.Read();
					int c4 = ch & 0x3F;
					ch = (((c1 << 6) | c2) << 6 | c3) << 6 | c4;
				} else if ((ch & 0xE0) == 0xE0) {
					int c1 = ch & 0x0f;
                    ch = base.Read();
					int c2 = ch & 0x3F;
                    ch = base.Read();
					int c3 = ch & 0x3F;
					ch = ((c1 << 6) | c2) << 6 | c3;
				} else if ((ch & 0xC0) == 0xC0) {
					int c1 = ch & 0x1F;
                    ch = base.Read();
					int c2 = ch & 0x3F;
					ch = (c1 << 6) | c2;
				}
			}
			return ch;
		}
	} // end UTF8Buffer
} // end namespace
