<Form>
  <HiddenField Name="id" />
  <Button Name="__button1" Text="doReply" />
  <Button Name="__button2" Text="doForward" />
  <Button Name="__button3" Text="doDel" />
  <Button Name="__button4" Text="doChangeStat" />
</Form>
