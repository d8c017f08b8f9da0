<Form>
  <TextEdit Name="VirtualDir" />
  <TextEdit Name="SourcePath" />
  <Button Name="btnedFolder" Text="One handler serves both browse buttons" />
  <TextEdit Name="DestinationPath" />
  <Button Name="btnedFolder1" Text="One handler serves both browse buttons" />
  <Button Name="__button1" Text="保存新建虚拟目录" />
</Form>
