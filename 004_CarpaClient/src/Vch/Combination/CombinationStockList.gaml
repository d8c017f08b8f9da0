<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doConfirm" />
  <Button Name="btnIsShowDetail" Text="控制明细列可见性" />
</Form>
