// QRCode's module (imported by QRCode.razor.cs): removeQR empties the element that holds the QR
// code of the location being replaced (the QrCode component's ElementId).
export function removeQR(elementId) {
    const element = document.getElementById(elementId);
    if (element) {
        element.replaceChildren();
    }
}
