<Form>
  <TextEdit Name="search" DataField="search" />
  <XWGrid Name="grid" />
  <Button Name="btnAdd" Text="doAdd" />
  <Button Name="__button1" Text="doFilter" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
