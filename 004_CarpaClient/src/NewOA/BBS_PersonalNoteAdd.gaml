<Form>
  <HiddenField Name="noteid" />
  <HiddenField Name="NoteType" />
  <TextEdit Name="NoteTitle" />
  <MemoEdit Name="NoteContent" />
  <Button Name="__button1" Text="添加和修改的“确定”处理“" />
  <Button Name="__button2" Text="添加和修改的重试按钮处理" />
</Form>
