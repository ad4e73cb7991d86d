/* stand-in for Windows' user32.dll, which Mono lacks: the two calls of Win32.Api, answered
   from Mono's own window system (System.Windows.Forms.XplatUI) through Mono's embedding API */
#include <mono/metadata/object.h>

static MonoMethod *XplatMethod(const char *Name, int Params)
{
	MonoImage *Image = mono_image_loaded("System.Windows.Forms");
	MonoClass *Xplat = mono_class_from_name(Image, "System.Windows.Forms", "XplatUI");
	return mono_class_get_method_from_name(Xplat, Name, Params);
}

void *GetForegroundWindow(void)
{
	MonoObject *Result = mono_runtime_invoke(XplatMethod("GetActive", 0), NULL, NULL, NULL);
	return *(void **)mono_object_unbox(Result);
}

int SendMessage(void *hWnd, int Msg, unsigned int wParam, int lParam)
{
	void *WParam = (void *)(unsigned long)wParam;
	void *LParam = (void *)(long)lParam;
	void *Args[] = { &hWnd, &Msg, &WParam, &LParam };
	MonoObject *Result = mono_runtime_invoke(XplatMethod("SendMessage", 4), NULL, Args, NULL);
	return (int)*(long *)mono_object_unbox(Result);
}
