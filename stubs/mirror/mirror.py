#!/usr/bin/env python3
"""Stand-in for the Atenea mirror server, on 127.0.0.1:PORT, serving datos.json beside it.

Usage: mirror.py PORT [--url1 URL] [--version V] [--update DIR]
The two mirrors of info.php are the path prefixes /m1 and /m2 of this one server (--url1
replaces the first); each mirror's info.php names itself as url1. update.xml offers version V
(default 1.0.8) with every file under DIR. Links sent and reports are kept while it runs, and
each report is printed."""
import argparse, json, os
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit
from xml.sax.saxutils import escape

aqui = os.path.dirname(os.path.abspath(__file__))
opciones = argparse.ArgumentParser()
opciones.add_argument("port", type=int)
opciones.add_argument("--url1")
opciones.add_argument("--version", default="1.0.8")
opciones.add_argument("--update", default=os.path.join(aqui, "update"))
args = opciones.parse_args()
base = "http://127.0.0.1:%d" % args.port
with open(os.path.join(aqui, "datos.json"), encoding="utf-8") as f:
    datos = json.load(f)
series, peliculas = datos["series"], datos["peliculas"]
capitulos = [c for s in series for c in s["capitulos"]]
enlaces = {e["id"]: e for x in capitulos + peliculas for e in x["enlaces"]}
reportes = {}
archivos = sorted(os.path.relpath(os.path.join(d, n), args.update).replace(os.sep, "/")
                  for d, _, ns in os.walk(args.update) for n in ns)


def lista(raiz, etiqueta, filas, campos):
    return "<%s>%s</%s>" % (raiz, "".join("<%s>%s</%s>" % (etiqueta, "".join(
        "<%s>%s</%s>" % (c, escape(f[c]), c) for c in campos), etiqueta) for f in filas), raiz)


def buscar(filas, nombre):
    return next((f for f in filas if f["nombre"].lower() == nombre.strip().lower()), None)


def nuevo_enlace(destino, url):
    enlace = {"id": str(max(int(i) for i in enlaces) + 1), "url": url}
    destino["enlaces"].append(enlace)
    enlaces[enlace["id"]] = enlace
    return "<resultado>Enlace %s recibido</resultado>" % enlace["id"]


def responder(prefijo, pagina, q):
    if pagina == "info.php":
        mirrors = [args.url1 or base + "/m1", base + "/m2"]
        if prefijo == "/m2":
            mirrors.reverse()
        return "<datos><url1>%s</url1><url2>%s</url2><id>%s/update.xml</id></datos>" % (
            escape(mirrors[0]), escape(mirrors[1]), base)
    if pagina == "series.php":
        return lista("series", "serie", [s for s in series if q.get("n", "").lower() in s["nombre"].lower()],
                     ["id", "nombre", "descripcion"])
    if pagina == "peliculas.php":
        return lista("peliculas", "pelicula", [p for p in peliculas if q.get("n", "").lower() in p["nombre"].lower()
                                               and q.get("c", "") in ("", p["categoria"])], ["id", "nombre", "descripcion"])
    if pagina == "capitulos.php":
        serie = next((s for s in series if s["id"] == q.get("id")), {"capitulos": []})
        return lista("capitulos", "capitulo", serie["capitulos"], ["id", "nombre"])
    if pagina == "enlaces.php":
        x = next((c for c in capitulos if c["id"] == q.get("cap")), None) or \
            next((p for p in peliculas if p["id"] == q.get("peli")), {"enlaces": []})
        return lista("enlaces", "enlace", x["enlaces"], ["id", "url"])
    if pagina == "enviarserie.php":
        serie = buscar(series, q.get("s", ""))
        capitulo = serie and buscar(serie["capitulos"], q.get("c", ""))
        if not capitulo:
            return "<error>¡El mirror no tiene esa %s!</error>" % ("serie" if not serie else "capítulo de la serie")
        return nuevo_enlace(capitulo, q.get("e", ""))
    if pagina == "enviarpelicula.php":
        pelicula = buscar(peliculas, q.get("n", ""))
        if not pelicula:
            return "<error>¡El mirror no tiene esa película!</error>"
        return nuevo_enlace(pelicula, q.get("e", ""))
    if pagina == "notificar.php":
        if q.get("id") not in enlaces:
            return "<error>¡El mirror no tiene ese enlace!</error>"
        reportes.setdefault(q["id"], []).append(q.get("t", ""))
        print("notificación %s: %s" % (q["id"], q.get("t", "")), flush=True)
        return "<resultado>Notificación recibida</resultado>"
    if pagina == "update.xml" and not prefijo:
        return '<update version="%s">%s</update>' % (escape(args.version), "".join(
            '<file url="%s/update/%s">%s</file>' % (base, escape(a), escape(a)) for a in archivos))
    return None


class Mirror(BaseHTTPRequestHandler):
    def do_GET(self):
        partes = urlsplit(self.path)
        prefijo, _, pagina = partes.path.rpartition("/")
        q = {k: v[0] for k, v in parse_qs(partes.query, keep_blank_values=True).items()}
        if partes.path[len("/update/"):] in archivos and partes.path.startswith("/update/"):
            with open(os.path.join(args.update, partes.path[len("/update/"):]), "rb") as f:
                return self.enviar(f.read(), "application/octet-stream")
        if pagina == "anuncio.php":
            return self.enviar("<html><body>Sponsor</body></html>".encode(), "text/html")
        texto = responder(prefijo, pagina, q)
        if texto is None:
            return self.send_error(404)
        self.enviar(('<?xml version="1.0" encoding="utf-8"?>' + texto).encode("utf-8"), "text/xml; charset=utf-8")

    def enviar(self, cuerpo, tipo):
        self.send_response(200)
        self.send_header("Content-Type", tipo)
        self.send_header("Content-Length", str(len(cuerpo)))
        self.end_headers()
        self.wfile.write(cuerpo)

    def log_message(self, *a):
        pass


ThreadingHTTPServer(("127.0.0.1", args.port), Mirror).serve_forever()
