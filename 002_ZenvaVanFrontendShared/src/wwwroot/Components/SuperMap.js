// SuperMap's module (imported by SuperMap.razor.cs): draws the park map with Leaflet 1.9.4 and
// leaflet-ant-path, which the host page loads globally (L, L.polyline.antPath), and reports clicks
// and drawings back to SuperMap's [JSInvokable] methods through the DotNetObjectReference.
// JSON strings come from System.Text.Json (PascalCase keys), objects passed directly from
// JSInterop (camelCase keys); get() reads either.

let map = null;
let dotnet = null;
let options = {};
let markers = {};
let isMobile = false;
let drawControl = null;
let drawKind = null;      // 'lot' or 'road': the shape being drawn or last drawn
let drawing = false;      // true while clicks add points to that shape
let points = [];
let shape = null;
let antPath = null;
let queue = Promise.resolve();
let resizeTimer = null;

const texts = {
    en: { drawLot: 'Draw lot', drawRoad: 'Draw road', finish: 'Finish', cancel: 'Cancel', change: 'Change', edit: 'Edit', delete: 'Delete' },
    nl: { drawLot: 'Kavel tekenen', drawRoad: 'Weg tekenen', finish: 'Voltooien', cancel: 'Annuleren', change: 'Wijzigen', edit: 'Bewerken', delete: 'Verwijderen' }
};

function get(o, key) {
    return o == null ? undefined : (o[key] !== undefined ? o[key] : o[key[0].toLowerCase() + key.slice(1)]);
}
function parse(json) {
    return typeof json === 'string' ? (json ? JSON.parse(json) : null) : json;
}
function toLatLng(c) {
    return L.latLng(Number(get(c, 'Latitude')), Number(get(c, 'Longitude')));
}
function toLatLngs(vertices) {
    return (vertices || []).map(toLatLng);
}

function call(ref, method, ...args) {
    return ref.invokeMethodAsync(method, ...args).catch(e => console.error('SuperMap: ' + method, e));
}
// Drawing callbacks are sent one after another, so .NET sees start, points and finish in order.
function send(method, ...args) {
    queue = queue.then(() => call(dotnet, method, ...args));
    return queue;
}

function content(title, lines, buttons) {
    const div = L.DomUtil.create('div');
    if (title) {
        L.DomUtil.create('b', '', div).textContent = title;
    }
    for (const line of lines) {
        if (line) {
            L.DomUtil.create('div', '', div).textContent = line;
        }
    }
    for (const [text, action] of buttons) {
        const button = L.DomUtil.create('button', '', div);
        button.type = 'button';
        button.textContent = text;
        button.style.margin = '6px 6px 0 0';
        L.DomEvent.on(button, 'click', () => { map.closePopup(); action(); });
    }
    return div;
}
function openPopup(latlng, title, lines, buttons) {
    L.popup().setLatLng(latlng).setContent(content(title, lines, buttons)).openOn(map);
}

export function openMap(language, minZoom, maxZoom, defaultZoom, _5, _6, backgroundTileUrl, mapTileUrl,
    setAsStartText, setAsDestinationText, dotNetRef, buildingsJson, roadsJson, boundaryJson, _15,
    enableSpawnHotspots, enableSpawnEvents, _18, addEventText, addHotspotText, orgName, centreJson,
    carColor, footColor, alreadyTraveledColor, carOptionColor, footOptionColor, _28, _29, exceptionZonesJson, _31) {
    if (map) {
        map.remove();
        // Forgotten at once: when the page has no #map any more (CreateEventForm went on to
        // /events), L.map below fails, and removing the old map again on the next page would
        // throw "Map container is being reused by another instance".
        map = null;
    }
    dotnet = dotNetRef;
    options = { language, enableSpawnHotspots, enableSpawnEvents, addEventText, addHotspotText, carColor, footColor, texts: texts[language] || texts.en };
    // One renderer for every ant path: by default each new ant path leaves an empty SVG behind.
    options.antRenderer = L.svg();
    markers = {};
    drawKind = null;
    drawing = false;
    points = [];
    shape = antPath = null;

    map = L.map('map', { minZoom, maxZoom, zoomControl: !isMobile });
    map.setView(toLatLng(parse(centreJson)), defaultZoom);
    // Without reachable tile servers the tiles stay empty and the shapes below still draw.
    for (const url of [backgroundTileUrl, mapTileUrl]) {
        if (url) {
            L.tileLayer(url, { minZoom, maxZoom }).addTo(map);
        }
    }

    const boundary = toLatLngs(parse(boundaryJson));
    if (boundary.length) {
        L.rectangle(boundary, { color: '#37474f', weight: 3, fill: false, interactive: false }).addTo(map);
    }
    for (const zone of parse(exceptionZonesJson) || []) {
        L.polygon(toLatLngs(get(zone, 'Vertices')), { color: '#c62828', weight: 2, dashArray: '6 4', fillOpacity: 0.1, interactive: false }).addTo(map);
    }
    const editing = enableSpawnHotspots || enableSpawnEvents;
    for (const building of parse(buildingsJson) || []) {
        const polygon = L.polygon(toLatLngs(get(building, 'Vertices')), { color: '#6d4c41', weight: 1, fillOpacity: 0.35 }).addTo(map);
        polygon.bindTooltip(get(building, 'Name') || '', { sticky: true });
        polygon.on('click', e => {
            // While drawing, and for visitors, the click goes on to the map.
            if (drawing || !editing) {
                return;
            }
            L.DomEvent.stopPropagation(e);
            const { lat, lng } = e.latlng;
            openPopup(e.latlng, get(building, 'Name'), [], [
                [options.texts.change, () => call(dotnet, 'ChangeLotAsync', lat, lng)],
                [options.texts.delete, () => call(dotnet, 'DeleteLotAsync', lat, lng)]
            ]);
        });
    }
    for (const road of parse(roadsJson) || []) {
        const id = get(road, 'CountryRoadID');
        const line = L.polyline(toLatLngs(get(road, 'Vertices')), { color: '#757575', weight: 6, opacity: 0.85 }).addTo(map);
        line.bindTooltip(get(road, 'Name') || '', { sticky: true });
        line.on('click', e => {
            if ((drawing && drawKind === 'lot') || !editing) {
                return;
            }
            L.DomEvent.stopPropagation(e);
            if (drawing) {
                // A road drawing that starts or ends on this road is attached to it at the
                // nearest point of the road.
                const point = line.closestLayerPoint(map.latLngToLayerPoint(e.latlng));
                addPoint(point ? map.layerPointToLatLng(point) : e.latlng, id);
                return;
            }
            openPopup(e.latlng, get(road, 'Name'), [], [
                [options.texts.change, () => call(dotnet, 'ChangeCountryRoadAsync', id)],
                [options.texts.delete, () => call(dotnet, 'DeleteCountryRoadAsync', id)]
            ]);
        });
    }

    map.on('click', onMapClick);
    map.on('dragstart', () => call(dotnet, 'StartedMapDrag'));
    map.on('dragend', () => call(dotnet, 'StoppedMapDrag'));
    if (editing) {
        drawControl = new DrawControl({ position: 'topright' }).addTo(map);
    }
    if (!resizeTimer) {
        resizeTimer = -1;
        window.addEventListener('resize', () => {
            clearTimeout(resizeTimer);
            resizeTimer = setTimeout(() => {
                map.invalidateSize();
                call(dotnet, 'HandleBrowserResizeAsync');
            }, 200);
        });
    }
    map.whenReady(() => call(dotnet, 'MapLoadedAsync'));
}

function onMapClick(e) {
    if (drawing) {
        addPoint(e.latlng);
        return;
    }
    call(dotnet, 'HideMapInfoDrawerAsync');
    const { lat, lng } = e.latlng;
    const buttons = [];
    if (options.enableSpawnHotspots) {
        buttons.push([options.addHotspotText, () => call(dotnet, 'HandleNewHotspotAsync', lat, lng)]);
    }
    if (options.enableSpawnEvents) {
        buttons.push([options.addEventText, () => call(dotnet, 'HandleNewEventAsync', lat, lng)]);
    }
    if (buttons.length) {
        openPopup(e.latlng, null, [], buttons);
    }
}

// Drawing: the first click starts the lot or road, later clicks add points; a road click while
// drawing a road attaches the start to that road, or ends the road on it.
const DrawControl = L.Control.extend({
    onAdd() {
        const div = L.DomUtil.create('div', 'leaflet-bar');
        div.style.background = '#fff';
        div.style.padding = '4px';
        L.DomEvent.disableClickPropagation(div);
        const button = (text, action) => {
            const b = L.DomUtil.create('button', '', div);
            b.type = 'button';
            b.textContent = text;
            b.style.display = 'block';
            b.style.width = '100%';
            L.DomEvent.on(b, 'click', action);
            return b;
        };
        this.startButtons = [button(options.texts.drawLot, () => startDrawing('lot')), button(options.texts.drawRoad, () => startDrawing('road'))];
        this.stopButtons = [button(options.texts.finish, () => stopDrawing(false)), button(options.texts.cancel, () => stopDrawing(true))];
        this.update();
        return div;
    },
    update() {
        this.startButtons.forEach(b => b.style.display = drawing ? 'none' : 'block');
        this.stopButtons.forEach(b => b.style.display = drawing ? 'block' : 'none');
    }
});

function startDrawing(kind) {
    map.closePopup();
    drawKind = kind;
    drawing = true;
    points = [];
    redraw();
    drawControl.update();
}

function addPoint(latlng, roadID) {
    const first = points.length === 0;
    points.push(latlng);
    redraw();
    const { lat, lng } = latlng;
    if (drawKind === 'lot') {
        send(first ? 'StartedDrawingLotAsync' : 'AddPointToDrawingLotAsync', lat, lng);
    } else if (first) {
        roadID === undefined ? send('StartedDrawingCountryRoadAsync', lat, lng) : send('StartedDrawingCountryRoadAttachedToOtherAsync', lat, lng, roadID);
    } else if (roadID === undefined) {
        send('AddPointToDrawingCountryRoadAsync', lat, lng);
    } else {
        send('SetRoadEndPointAsRoadAsync', lat, lng, roadID);
        stopDrawing(false);
    }
}

// A finished shape stays drawn until SuperMap clears it (drawCurrentPolygon/drawCurrentLine);
// a canceled one is removed at once.
function stopDrawing(cancel) {
    const lot = drawKind === 'lot';
    drawing = false;
    drawControl.update();
    if (cancel || !points.length) {
        points = [];
        redraw();
        send(lot ? 'CanceledDrawingLotAsync' : 'CanceledDrawingCountryRoadAsync');
    } else {
        send(lot ? 'DrawingLotFinishedAsync' : 'DrawingCountryRoadFinishedAsync');
    }
}

// Draws a lot or road: while drawing, the module's own points at once; SuperMap then sends the
// points it stores (drawCurrentPolygon/drawCurrentLine), and an empty list removes the shape.
function redraw(kind = drawKind, latlngs = points) {
    if (kind === 'lot') {
        if (shape) {
            shape.remove();
            shape = null;
        }
        if (latlngs.length) {
            shape = (latlngs.length > 2 ? L.polygon : L.polyline)(latlngs, { color: options.footColor, weight: 3, dashArray: '5 5' }).addTo(map);
        }
    } else {
        destroyAntPath();
        if (latlngs.length) {
            antPath = L.polyline.antPath(latlngs, { color: options.carColor, weight: 5, renderer: options.antRenderer }).addTo(map);
        }
    }
}

export function drawCurrentPolygon(vertices) {
    redraw('lot', toLatLngs(vertices));
}
export function drawCurrentLine(vertices) {
    redraw('road', toLatLngs(vertices));
}
export function destroyAntPath() {
    if (antPath) {
        antPath.remove();
        antPath = null;
    }
}

export function setCenter(lat, lng) {
    map.panTo([lat, lng]);
}
export function setCenterAndZoom(lat, lng, zoom) {
    map.setView([lat, lng], zoom);
}
export function setOnMobile() {
    isMobile = true;
    if (map && map.zoomControl) {
        map.zoomControl.remove();
    }
}
export function setNotOnMobile() {
    isMobile = false;
    if (map) {
        (map.zoomControl || (map.zoomControl = L.control.zoom())).addTo(map);
    }
}

function putMarker(key, marker) {
    deleteMarker(key);
    markers[key] = marker.addTo(map);
    return marker;
}
export function deleteMarker(markerKey) {
    if (markers[markerKey]) {
        markers[markerKey].remove();
        delete markers[markerKey];
    }
}
export function deleteAllMarkers() {
    Object.keys(markers).forEach(deleteMarker);
}

export function drawMarker(lat, lng, color, markerName, markerText) {
    const marker = putMarker(markerName, L.circleMarker([lat, lng], { radius: 8, color: color || '#3388ff', fillOpacity: 0.8 }));
    if (markerText) {
        marker.bindTooltip(markerText);
    }
}

function icon(iconName) {
    return L.icon({ iconUrl: 'leaflet/images/marker-icon-' + iconName + '.svg', iconSize: [32, 32], iconAnchor: [16, 32], popupAnchor: [0, -30] });
}
// A marker click opens the map info drawer and a popup with the marker's text; on a map that
// lets hotspots (events) be created, the popup also offers edit and delete.
function infoMarker(ref, key, infoType, editable, lat, lng, iconName, id, name, lines) {
    const marker = putMarker(key, L.marker([lat, lng], { icon: icon(iconName), title: name || '' }));
    const method = infoType === 'hotspot' ? 'Hotspot' : 'Event';
    const buttons = editable ? [
        [options.texts.edit, () => call(ref, 'HandleEdit' + method + 'Async', id)],
        [options.texts.delete, () => call(ref, 'HandleDelete' + method + 'Async', id)]
    ] : [];
    marker.bindPopup(() => content(name, lines, buttons));
    marker.on('click', () => call(ref, 'ShowMapInfoDrawerAsync', infoType, id));
}

export function drawHotspotMarker(dotNetRef, lat, lng, iconName, markerID, markerName) {
    infoMarker(dotNetRef, 'h' + markerID, 'hotspot', options.enableSpawnHotspots, lat, lng, iconName, markerID, markerName, []);
}

export function drawMarkerWithInfo(dotNetRef, lat, lng, iconName, markerID, name, description, ...openingTimes) {
    const days = openingTimes.map((time, i) => time == null ? null
        : new Date(2024, 0, 1 + i).toLocaleDateString(options.language, { weekday: 'long' }) + ': ' + time);
    infoMarker(dotNetRef, 'h' + markerID, 'hotspot', options.enableSpawnHotspots, lat, lng, iconName, markerID, name, [description, ...days]);
}

export function drawEventMarker(dotNetRef, lat, lng, iconName, eventID, name, description, startTime, endTime, dayText, descriptionText, setAsDestinationText) {
    const time = [startTime, endTime].filter(t => t).join(' - ');
    const lines = [[dayText, time].filter(t => t).join(' '), description ? descriptionText + ': ' + description : null];
    infoMarker(dotNetRef, 'e' + eventID, 'event', options.enableSpawnEvents, lat, lng, iconName, eventID, name, lines);
}

export function addImageOverlay(url, bottomLeft, topRight) {
    L.imageOverlay(url, L.latLngBounds(toLatLng(bottomLeft), toLatLng(topRight))).addTo(map).bringToBack();
}
