// Stand-in for the company file server: serves root/Files/... over FTP
// (127.0.0.2:21, passive, any login) and over HTTP (127.0.0.2:80, /rt/Files/...).
'use strict';
const fs = require('fs');
const path = require('path');
const http = require('http');
const FtpSrv = require('ftp-srv');

const HOST = process.env.FILESERVER_HOST || '127.0.0.2';
const FTP_PORT = Number(process.env.FILESERVER_FTP_PORT || 21);
const HTTP_PORT = Number(process.env.FILESERVER_HTTP_PORT || 80);
const ROOT = path.join(__dirname, 'root');

// Quiet logger with the methods ftp-srv calls; only warnings and errors are printed.
const log = {
  child() { return log; },
  trace() {}, debug() {}, info() {},
  warn(...a) { console.error('[ftp warn]', ...a); },
  error(...a) { console.error('[ftp error]', ...a); },
};

const ftp = new FtpSrv({
  url: `ftp://${HOST}:${FTP_PORT}`,
  pasv_url: () => HOST,          // always announce HOST (not the client's own address)
  pasv_min: 50000,
  pasv_max: 50100,
  anonymous: true,
  greeting: 'file server stand-in',
  log,
});
ftp.on('login', (_data, resolve) => resolve({ root: ROOT }));   // any user and password
ftp.on('client-error', ({ context, error }) => console.error('[ftp client]', context, error && error.message));

const web = http.createServer((req, res) => {
  const fail = (code) => { res.writeHead(code, { 'Content-Type': 'text/plain' }); res.end(code === 404 ? 'Not found\n' : 'Error\n'); };
  if (req.method !== 'GET' && req.method !== 'HEAD') return fail(405);
  let rel;
  try { rel = decodeURIComponent(new URL(req.url, 'http://x').pathname); } catch (e) { return fail(400); }
  if (!rel.startsWith('/rt/Files/')) return fail(404);
  const file = path.join(ROOT, path.normalize(rel.slice('/rt'.length)));   // also folds '//' into '/'
  if (!file.startsWith(path.join(ROOT, 'Files') + path.sep)) return fail(404);
  fs.stat(file, (err, st) => {
    if (err || !st.isFile()) return fail(404);
    res.writeHead(200, {
      'Content-Type': 'application/octet-stream',
      'Content-Length': st.size,
      'Last-Modified': st.mtime.toUTCString(),
    });
    if (req.method === 'HEAD') return res.end();
    fs.createReadStream(file).pipe(res);
  });
});

ftp.listen().then(() => {
  web.listen(HTTP_PORT, HOST, () => console.log(`file server: ftp://${HOST}:${FTP_PORT}/ and http://${HOST}:${HTTP_PORT}/rt/Files/ from ${ROOT}`));
}).catch((e) => { console.error('ftp listen failed:', e.message); process.exit(1); });
web.on('error', (e) => { console.error('http listen failed:', e.message); process.exit(1); });

process.on('SIGTERM', () => process.exit(0));
process.on('SIGINT', () => process.exit(0));
