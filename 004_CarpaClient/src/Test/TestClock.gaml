<Form>
  <Button Name="__button1" Text="显示的时钟隐藏" />
</Form>
