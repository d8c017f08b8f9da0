<Form>
  <TreeView Name="tree" />
  <Label Name="doccapacity" />
  <Button Name="__button1" Text="新建文件夹" />
  <Button Name="__button2" Text="重命名文件夹" />
  <Button Name="__button3" Text="删除文件夹" />
  <XWGrid Name="grid" />
  <Button Name="__button4" Text="自定义上传文档共享文档禁用" />
  <Button Name="__button5" Text="自定义文件下载方法" />
  <Button Name="__button6" Text="文档预览方法" />
  <Button Name="__button7" Text="文档删除" />
  <Button Name="__button8" Text="文档重命名" />
  <Button Name="__button9" Text="文档移动" />
  <Button Name="__button10" Text="文档共享" />
</Form>
