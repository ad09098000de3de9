"""Writes the blank art of the program's .resx files: blank bitmaps, icons and image lists.

Mono can read an ImageListStreamer but not write one, so its bytes are built here: a
BinaryFormatter record of the streamer's "Data", which is "MSFt" and the run-length coded image
list (header, then one 32-bit bitmap with the images four to a row).

    python3 tools/blank_resx.py src/X.resx bitmap:NAME icon:NAME streamerCOUNT:NAME ...
"""
import base64, struct, zlib, sys
def png(w=1,h=1):
    raw=b''.join(b'\x00'+b'\x00\x00\x00\x00'*w for _ in range(h))
    def chunk(t,d): return struct.pack('>I',len(d))+t+d+struct.pack('>I',zlib.crc32(t+d)&0xffffffff)
    return b'\x89PNG\r\n\x1a\n'+chunk(b'IHDR',struct.pack('>IIBBBBB',w,h,8,6,0,0,0))+chunk(b'IDAT',zlib.compress(raw))+chunk(b'IEND',b'')
def ico(n=16):
    # one 32bpp BMP image, all transparent
    xor=b'\x00\x00\x00\x00'*n*n; andmask=b'\x00\x00\x00\x00'*n  # rows padded to 4 bytes
    bih=struct.pack('<IiiHHIIiiII',40,n,2*n,1,32,0,len(xor)+len(andmask),0,0,0,0)
    img=bih+xor+andmask
    return struct.pack('<HHH',0,1,1)+struct.pack('<BBBBHHII',n,n,0,0,1,32,len(img),22)+img
HEAD='''<?xml version="1.0" encoding="utf-8"?>
<root>
  <resheader name="resmimetype">
    <value>text/microsoft-resx</value>
  </resheader>
  <resheader name="version">
    <value>2.0</value>
  </resheader>
  <resheader name="reader">
    <value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value>
  </resheader>
  <resheader name="writer">
    <value>System.Resources.ResXResourceWriter, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value>
  </resheader>
'''
def entry(name,kind,data=None):
    if kind=='bitmap':
        t='System.Drawing.Bitmap, System.Drawing'; d=png()
    elif kind=='icon':
        t='System.Drawing.Icon, System.Drawing'; d=ico()
    else:
        return '  <data name="%s" mimetype="application/x-microsoft.net.object.binary.base64">\n    <value>%s</value>\n  </data>\n'%(name,base64.b64encode(streamer(int(kind[8:]))).decode())
    return '  <data name="%s" type="%s, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" mimetype="application/x-microsoft.net.object.bytearray.base64">\n    <value>%s</value>\n  </data>\n'%(name,t,base64.b64encode(d).decode())
def write(path,entries):
    open(path,'w').write(HEAD+''.join(entry(*e) for e in entries)+'</root>\n')
def lps(s):
    b = s.encode('utf-8'); n = len(b); out = b''
    while True:
        if n < 0x80: return out + bytes([n]) + b
        out += bytes([(n & 0x7f) | 0x80]); n >>= 7

def streamer(count, cx=16, cy=16):
    """An ImageListStreamer (BinaryFormatter record of its "Data") holding count blank images."""
    cols = 4
    rows = max(1, (count + cols - 1) // cols)
    w, h = cols * cx, rows * cy
    pixels = b'\x00' * (w * h * 4)
    bmp = b'BM' + struct.pack('<IHHI', 54 + len(pixels), 0, 0, 54) + struct.pack('<IiiHHIIiiII', 40, w, h, 1, 32, 0, 0, 0, 0, 0, 0) + pixels
    # ILHEAD: magic, version, images, max, grow, cx, cy, background (none), flags (32-bit colour), overlays
    head = struct.pack('<HHHHHHHIH4h', 0x4c49, 0x101, count, count, 4, cx, cy, 0xffffffff, 0x20, -1, -1, -1, -1)
    raw = head + bmp
    rle = b''
    i = 0
    while i < len(raw):
        n = 1
        while i + n < len(raw) and n < 255 and raw[i + n] == raw[i]: n += 1
        rle += bytes([n, raw[i]]); i += n
    data = b'MSFt' + rle
    lib = 'System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089'
    return (struct.pack('<BiiII', 0, 1, -1, 1, 0)
        + struct.pack('<Bi', 12, 2) + lps(lib)
        + struct.pack('<Bi', 5, 1) + lps('System.Windows.Forms.ImageListStreamer') + struct.pack('<i', 1) + lps('Data')
        + bytes([7, 2]) + struct.pack('<i', 2) + struct.pack('<Bi', 9, 3)
        + struct.pack('<BiiB', 15, 3, len(data), 2) + data
        + bytes([11]))

if __name__=='__main__':
    path=sys.argv[1]; es=[]
    for a in sys.argv[2:]:
        k,n=a.split(':',1); es.append((n,k))
    write(path,es)
