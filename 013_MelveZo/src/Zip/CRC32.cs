/*
 * Computes the zip-style CRC-32 (reflected polynomial 0xEDB88320) of a stream, optionally copying
 * each chunk to an output stream as it is read. The constructor fills a 256-entry lookup table,
 * and GetCrc32AndCopy reads 8 KB chunks, folding each byte in through that table. TotalBytesRead
 * is reset at each call and counts the bytes read.
 */
using System.IO;

namespace MelveZo.Zip {
	public class CRC32 {
		private const int BUFFER_SIZE= 8192;
		private uint[] crc32Table;

		private int _TotalBytesRead;
		public int TotalBytesRead {
			get {
				return _TotalBytesRead;
			}
		}

		public uint GetCrc32(Stream input) {
			return GetCrc32AndCopy(input, null);
		}

		public uint GetCrc32AndCopy(Stream input, Stream output) {
			unchecked {
				uint crc32Result;
				// The register starts at all ones and is complemented on return, as standard
				// CRC-32 requires.
				crc32Result = 0xFFFFFFFF;

				// 8K buffer
				byte[] buffer= new byte[BUFFER_SIZE];
				int BuffSize = BUFFER_SIZE;

				_TotalBytesRead= 0;
				int count = input.Read(buffer, 0, BuffSize);
				if (output != null) output.Write(buffer, 0, count);
				_TotalBytesRead += count;
				while (count > 0) {
					for (int i = 0; i < count; i++)	{
						// Shifts the register right one byte and XORs in the table entry picked by
						// the input byte XOR the register's low byte.
						crc32Result = ((crc32Result) >> 8) ^ crc32Table[(buffer[i]) ^ ((crc32Result) & 0x000000FF)];
					}
					count = input.Read(buffer, 0, BuffSize);
					if (output != null) output.Write(buffer, 0, count);
					_TotalBytesRead += count;
				}
	
				return ~crc32Result;
			}
		}

		public CRC32() {
			unchecked {
				uint dwPolynomial = 0xEDB88320;
				uint i, j;
			
				crc32Table = new uint[256];

				uint dwCrc;
				// Each entry is its index put through eight shift-and-XOR steps, so one lookup
				// replaces eight bit steps.
				for(i = 0; i < 256; i++) {
					dwCrc = i;			
					for(j = 8; j > 0; j--) {
						if((dwCrc & 1) == 1) {
							dwCrc = (dwCrc >> 1) ^ dwPolynomial;
						} else {
							dwCrc >>= 1;
						}
					}
					crc32Table[i] = dwCrc;
				}
			}
		}
	}
} 
